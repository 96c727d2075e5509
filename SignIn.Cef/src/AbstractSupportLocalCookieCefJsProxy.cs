/*
 * Extends the JS proxy with key-value local cookies. The constructor resolves and creates a
 * storage directory and builds a DefaultLocalCookiesManager over it, and the three cookie methods
 * pass their arguments straight to that manager.
 */
using System.IO;
using SignIn.Cef.Cookies;

namespace SignIn.Cef
{
    /// <summary>
    ///     支持本地Cookie的Cef JS代理基类。禁止创建没有任何具体方法实现的代理派生类。
    /// </summary>
    public abstract class AbstractSupportLocalCookieCefJsProxy : AbstractCefJsProxy, ILocalCookiesManager
    {
        private readonly ILocalCookiesManager _localCookiesManager;
        
        public AbstractSupportLocalCookieCefJsProxy(UcCefBrowser ownerBrowser, string proxyName,
            string cookieDirPath = "")
            : base(ownerBrowser, proxyName)
        {
            // A null, empty or whitespace path falls back to the LocalFileCookies subfolder under
            // CefConfig.CookiePath, so by default these files sit beside the CEF cache.
            if (string.IsNullOrWhiteSpace(cookieDirPath))
                cookieDirPath = Path.Combine(CefConfig.CookiePath, "LocalFileCookies");

            if (!Directory.Exists(cookieDirPath)) Directory.CreateDirectory(cookieDirPath);
            // The base constructor has already registered this object with the browser, so the
            // manager is assigned only after script could reach the proxy.
            _localCookiesManager = new DefaultLocalCookiesManager(cookieDirPath);
        }
        
        /// <summary>
        ///     添加本地Cookie
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="expireHours"></param>
        public void AddLocalCookie(string key, string value, int expireHours = -1)
        {
            _localCookiesManager.AddLocalCookie(key, value, expireHours);
        }

        /// <summary>
        ///     读取本地Cookie
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetLocalCookie(string key)
        {
            return _localCookiesManager.GetLocalCookie(key);
        }

        /// <summary>
        ///     移除本地Cookie
        /// </summary>
        /// <param name="key"></param>
        public void RemoveLocalCookie(string key)
        {
            _localCookiesManager.RemoveLocalCookie(key);
        }
    }
}
