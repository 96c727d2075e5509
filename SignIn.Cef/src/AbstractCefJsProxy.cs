/*
 * Base for objects exposed to page JavaScript through a UcCefBrowser. The constructor checks the
 * browser and name, then registers the instance with that browser under the name. The other
 * members forward a script, navigation or reload request to the same browser. Derived classes add
 * the members that page script calls.
 */
using System;

namespace SignIn.Cef
{
    /// <summary>
    ///     Cef JS代理基类。禁止创建通用无定义方法的Proxy。
    /// </summary>
    public abstract class AbstractCefJsProxy
    {
        /// <summary>
        ///     所属的CEF浏览器
        /// </summary>
        protected UcCefBrowser OwnerCefBrowser { get; private set; }

        /// <summary>
        ///     代理名称
        /// </summary>
        protected string ProxyName { get; private set; }

        /// <summary>
        /// Registration happens here, before any derived constructor body runs, so derived fields
        /// are still unset when the object is handed to the browser.
        /// </summary>
        protected AbstractCefJsProxy(UcCefBrowser ownerBrowser, string proxyName)
        {
            if (ownerBrowser == null) throw new ArgumentNullException("ownerBrowser");
            // An empty name is also rejected with ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(proxyName)) throw new ArgumentNullException("proxyName");

            OwnerCefBrowser = ownerBrowser;
            ProxyName = proxyName;
            OwnerCefBrowser.RegisterJsObject(proxyName, this);
        }

        /// <summary>
        ///     执行脚本
        /// </summary>
        /// <param name="script"></param>
        public virtual void ExecScript(string script)
        {
            OwnerCefBrowser.ExecScript(script);
        }

        /// <summary>
        ///     执行脚本，并返回执行结果,如果超过20秒将会超时。
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public virtual object EvaluateScript(string script)
        {
            // Returns whatever the browser call returns, without converting it.
            return OwnerCefBrowser.EvaluateScript(script);
        }

        /// <summary>
        ///     执行脚本，并返回执行结果
        /// </summary>
        /// <param name="script"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public virtual object EvaluateScriptByTimeout(string script, TimeSpan timeout)
        {
            return OwnerCefBrowser.EvaluateScriptByTimeout(script, timeout);
        }

        /// <summary>
        ///     跳转到相应页面
        /// </summary>
        /// <param name="url"></param>
        public virtual void GotoUrl(string url)
        {
            OwnerCefBrowser.LoadPage(url);
        }

        /// <summary>
        ///     刷新浏览器
        /// </summary>
        public virtual void Refresh()
        {
            OwnerCefBrowser.Reload();
        }
    }
}
