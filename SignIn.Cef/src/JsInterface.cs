/*
 * Wraps an IWebBrowser and registers itself with it under the fixed name WV, so page script can
 * call its public methods. The script methods hand their text to EvaluateScriptAsync on the same
 * browser.
 */
using System;
using System.Windows.Forms;
using CefSharp;

namespace SignIn.Cef
{
    /// <summary>
    ///     这是一个JavaScript注入类。用于CefBrowser加载页面前注入JS方法。
    /// </summary>
    public class JsInterface
    {
        /// <summary>
        ///     默认JS对象名。
        /// </summary>
        public const string DefaultJsInterfaceName = "WV";

        public IWebBrowser CurrentWebView { get; private set; }

        /// <summary>
        /// JS对象名称。
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Guards InitInterface so the object is registered at most once, even if it is called
        /// again.
        /// </summary>
        private bool _inited;

        /// <summary>
        ///     初始化一个JS代理类，并将JS实例对象添加到WebView控件中，作为相应的JS代理对象。
        /// </summary>
        public JsInterface(IWebBrowser webView)
        {
            if (null == webView)
                throw new ArgumentNullException("webView");

            CurrentWebView = webView;
            Name = DefaultJsInterfaceName;
            InitInterface();
        }

        /// <summary>
        ///     初始化JS对象。
        /// </summary>
        private void InitInterface()
        {
            if (_inited)
                return;
            _inited = true;
            CurrentWebView.RegisterJsObject(Name, this);
        }

        /// <summary>
        ///     可以用于JS调用本地的一个方法。
        /// </summary>
        public void DoWorker()
        {
            MessageBox.Show("HHHHH");
        }

        /// <summary>
        ///     执行一段JS代码。
        /// </summary>
        /// <param name="script"></param>
        public void ExecScript(string script)
        {
            // The returned task is discarded, so the caller neither waits for the script nor sees
            // its result or errors.
            CurrentWebView.EvaluateScriptAsync(script);
        }

        public int Add(int startValue)
        {
            // Returns the input plus one; for example, 5 gives 6.
            return startValue + 1;
        }

        /// <summary>
        ///     执行JS语句，有返回值。
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public object EvaluateScript(string script)
        {
            // Returns the pending Task from EvaluateScriptAsync as an object, not the evaluated
            // value, so callers must await it or read it themselves.
            return CurrentWebView.EvaluateScriptAsync(script);
        }

        public object EvaluateScriptByTimeout(string script, TimeSpan timeout)
        {
            return CurrentWebView.EvaluateScriptAsync(script, timeout);
        }
    }
}
