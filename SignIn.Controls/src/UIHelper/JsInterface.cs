/*
 * Exposes a .NET object to pages in a CefSharp WebView under the JavaScript name WV, so page
 * script can call its public methods. Most of those methods forward to an IAppControl, while
 * ExecScript and the two EvaluateScript methods run script back in the same view. The constructor
 * binds the object to the view, then passes itself to the app through SetChrome.
 */
using CefSharp.WinForms;
using SignIn.Core.Interface;
using SignIn.Presenters;
using System;
using System.Windows.Forms;

namespace SignIn.Controls.UIHelper
{
    public class JsInterface : IChromeControl
    {
        public const string DefaultJsInterfaceName = "WV";

        /// <summary>
        /// A null webView is rejected, but a null app is allowed; FromData and GetVar then return
        /// an empty string instead of calling it.
        /// </summary>
        public JsInterface(WebView webView,IAppControl _app)
        {
            if (webView == null) {
                throw new ArgumentNullException("webView");
            }
            CurrentWebView = webView;
            app = _app;
            Name = DefaultJsInterfaceName;
            InitInterface();

            if (_app != null) {
                _app.SetChrome(this);
            }
        }

        public WebView CurrentWebView { get; private set; }
        public string Name { get;private set; }

        /// <summary>
        /// Set on the first InitInterface call, so the binding step runs at most once per instance.
        /// </summary>
        bool _inited = false;
        IAppControl app = null;

        public string FromData() {
            if (app == null) {
                return string.Empty;
            }
            return app.GetFromData();
        }

        public string GetVar(string key) {
            if (app == null) {
                return string.Empty;
            }
            return app.GetVar(key);
        }

        private void InitInterface() {
            if (_inited) {
                return;
            }
            _inited = true;
            var binder = CurrentWebView.GetBoundObjects();
            // A null binder map is treated as empty; if the name is already bound, the object is
            // not registered again.
            if ((binder == null) || (!binder.ContainsKey(this.Name))) {
                CurrentWebView.RegisterJsObject(this.Name, this);
            }
        }

        public void DoWorker()
        {
            MessageBox.Show("HHHHH");
        }

        /// <summary>
        /// Returns its argument plus one; for example, 4 gives 5.
        /// </summary>
        public int Add(int startValue)
        {
            return startValue + 1;
        }

        /// <summary>
        /// js 调用 返回当前选中壁纸
        /// </summary>
        public void ChooseWall(string dataId)
        {
            app.ChooseWall(dataId);
        }

        public void LogoutApp()
        {
            app.LogoutApp();
        }

        public void UpdateWallData(string fromKey, string fromVar) {
            app.UpdateWallData(fromKey, fromVar);
        }

        public void ExecScript(string script) {
            CurrentWebView.ExecuteScript(script);
        }

        public void CopyClipboard(string text) {
            app.CopyClipboard(text);
        }

        public void OpenFullPage(string text) {
            app.OpenFullPage(text);
        }
        public void CloseFullPage() {
            app.CloseFullPage();
        }

        public void OpenUrl(string text) {
            app.OpenUrl(text);
        }

        public object EvaluateScript(string script) {
            return CurrentWebView.EvaluateScript(script);
        }

        /// <summary>
        /// Works like EvaluateScript but passes the given timeout to the WebView call.
        /// </summary>
        public object EvaluateScriptByTimeout(string script, TimeSpan timeout) {
            return CurrentWebView.EvaluateScript(script, timeout);
        }
    }
}
