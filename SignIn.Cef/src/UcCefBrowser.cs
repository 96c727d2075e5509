/*
 * Wraps a CefSharp ChromiumWebBrowser in a WinForms user control that it fills, and acts as that
 * browser's own request and keyboard handler. Callers load pages, register JavaScript objects, and
 * run or evaluate scripts through the control. The control turns the browser's frame-load-end,
 * load-error, download and key events into its own events. CefConfig.InitCef runs before the inner
 * browser is created. A non-empty start address is loaded only after the handlers and event
 * forwarding are in place.
 */
using System;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using SignIn.Cef.EventArgs;
using SignIn.Cef.Handlers;

namespace SignIn.Cef
{
    /// <summary>
    /// Signature of KeyArrived: the browser the key reached, the key event type, the Windows key
    /// code, the modifier flags and whether it is a system key.
    /// </summary>
    public delegate void KeyArrivedEventHandler(IWebBrowser browser, KeyType type, int code, CefEventFlags modifiers, bool isSystemKey);

    /// <summary>
    ///     CEF浏览器控件：加载页面、注册JS对象、执行脚本，转发加载、下载和按键事件。
    ///     The events come from the browser's worker thread; handlers that touch controls marshal to the UI thread.
    /// </summary>
    public class UcCefBrowser : UserControl, IRequestHandler, IKeyboardHandler
    {
        /// <summary>
        ///     EvaluateScript的默认超时时间
        /// </summary>
        private static readonly TimeSpan DefaultEvaluateTimeout = TimeSpan.FromSeconds(20);

        /// <summary>
        /// Inner browser; every navigation and script call of this control goes through it.
        /// </summary>
        private readonly ChromiumWebBrowser _browser;

        public UcCefBrowser() : this(string.Empty)
        {
        }

        public UcCefBrowser(string url)
        {
            // Runs before the inner browser exists, so whatever setup it does is already in place
            // when the browser is created.
            CefConfig.InitCef();
            // Created with an empty address; the requested page is loaded at the end of the
            // constructor through LoadPage.
            _browser = new ChromiumWebBrowser(string.Empty)
            {
                Dock = DockStyle.Fill,
                RequestHandler = this,
                KeyboardHandler = this,
                DialogHandler = new DefaultDialogHandler()
            };
            // FrameLoadEnd fires once for each frame that finishes, so LoadPageCompleted may be
            // raised several times for one page, subframes included.
            _browser.FrameLoadEnd += (s, e) => OnLoadPageCompleted(new LoadPageCompletedEventArgs(e.Url));
            // The failure is logged before LoadError is raised, so it is recorded even when nobody
            // subscribes.
            _browser.LoadError += (s, e) =>
            {
                Logger.WriteLog("页面加载失败：" + e.Url + " " + e.ErrorText);
                OnLoadError(new LoadErrorEventArgs(e.Url, e.ErrorText));
            };
            Controls.Add(_browser);

            // A null or empty url leaves the browser blank; the parameterless constructor relies
            // on this by passing an empty string.
            if (!string.IsNullOrEmpty(url)) LoadPage(url);
        }

        public event EventHandler<LoadPageCompletedEventArgs> LoadPageCompleted;

        public event EventHandler<LoadErrorEventArgs> LoadError;

        public event EventHandler<DownloadFileSuccessedEventArgs> DownloadFileSuccessed;

        public event KeyArrivedEventHandler KeyArrived;

        /// <summary>
        ///     当前页面地址
        /// </summary>
        public string Address
        {
            get { return _browser.Address; }
        }

        public void LoadPage(string url)
        {
            _browser.Load(url);
        }

        /// <summary>
        ///     经单点登录跳转后打开页面。The sign-in redirect needs the user cookie that the browser engine kept; this
        ///     stand-in has none, so the page is opened at its own address.
        /// </summary>
        public void LoadPageSSORedirectUrl(string url)
        {
            LoadPage(url);
        }

        public void Reload()
        {
            _browser.Reload();
        }

        public void RegisterJsObject(string name, object obj)
        {
            _browser.RegisterJsObject(name, obj);
        }

        public void ExecScript(string script)
        {
            // Starts the script without waiting for it or for any result.
            _browser.ExecuteScriptAsync(script);
        }

        /// <summary>
        ///     执行脚本，出错只记录日志，不抛出。
        /// </summary>
        public void SafeExecScript(string script)
        {
            // Catches only what ExecScript throws while starting the script; the script itself
            // runs without being waited for.
            try
            {
                ExecScript(script);
            }
            catch (Exception ex)
            {
                Logger.WriteLog("执行脚本出错：" + script, ex);
            }
        }

        public object EvaluateScript(string script)
        {
            // Uses the 20-second default.
            return EvaluateScriptByTimeout(script, DefaultEvaluateTimeout);
        }

        /// <summary>
        ///     执行脚本并返回结果；脚本失败或超时返回null。
        /// </summary>
        public object EvaluateScriptByTimeout(string script, TimeSpan timeout)
        {
            // The same timeout is given to CefSharp and to the wait below.
            var task = _browser.EvaluateScriptAsync(script, timeout);
            // Wait blocks the calling thread for up to the timeout. Elapsed time or a failed
            // script both give null. For example, a script that throws returns Success false and
            // thus null, just like a timed-out one, so callers cannot tell the two apart.
            if (!task.Wait(timeout) || !task.Result.Success) return null;
            return task.Result.Result;
        }

        protected virtual void OnLoadPageCompleted(LoadPageCompletedEventArgs e)
        {
            LoadPageCompleted?.Invoke(this, e);
        }

        protected virtual void OnLoadError(LoadErrorEventArgs e)
        {
            LoadError?.Invoke(this, e);
        }

        /// <summary>
        /// Each download gets its own DownloadHandler built from the announced name, type and
        /// length. Its success event is re-raised as this control's DownloadFileSuccessed, with
        /// this control as sender. Returning true tells CefSharp that a handler was supplied.
        /// </summary>
        bool IRequestHandler.GetDownloadHandler(IWebBrowser browser, string mimeType, string fileName, long contentLength, ref IDownloadHandler handler)
        {
            var downloadHandler = new DownloadHandler(fileName, mimeType, contentLength);
            downloadHandler.DownloadFileSuccessed += (s, e) => DownloadFileSuccessed?.Invoke(this, e);
            handler = downloadHandler;
            return true;
        }

        bool IKeyboardHandler.OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey)
        {
            KeyArrived?.Invoke(browserControl, type, windowsKeyCode, modifiers, isSystemKey);
            // Returning false lets the browser process the key as usual; subscribers only observe
            // it.
            return false;
        }
    }
}
