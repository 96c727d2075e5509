using System;
using System.IO;
using System.Windows.Forms;
using SignIn.Cef;
using SignIn.Common;
using SignIn.Entity;
using SignIn.ExternalScreen.SignInHandler;
using SignIn.Framework;

namespace SignIn.ExternalScreen
{
    /// <summary>
    /// 外接屏的网页容器：承载 CEF 浏览器和它的 JS 代理 "signin"（CefExtScreenViewProxy），FrmMain 的每个屏幕都在这里运行。
    /// </summary>
    public class UcCefWebScreen : UserControl
    {
        private readonly CefExtScreenViewProxy _proxy;
        private bool _enterEditStateOnLoad;

        public UcCefWebScreen()
        {
            WebView = new UcCefBrowser { Dock = DockStyle.Fill };
            Controls.Add(WebView);
            WebView.LoadPageCompleted += WebView_LoadPageCompleted;
            // The proxy is registered with the shared DefaultSignInHandler as the control is
            // built.
            _proxy = new CefExtScreenViewProxy(this);
            DefaultSignInHandler.Instance.RegisteViewProxy(_proxy);
        }

        /// <summary>
        /// 浏览器控件
        /// </summary>
        public UcCefBrowser WebView { get; private set; }

        /// <summary>
        /// 当前会议（JS 代理取得的）
        /// </summary>
        private long CurrentEventId
        {
            get
            {
                // Read through the proxy on every access. With no event it yields 0, so page paths
                // then use the folder "0".
                var e = JSONHelper.Deserialize<CLEvent>(_proxy.GetCurrentEvent());
                return e == null ? 0 : e.EventId;
            }
        }

        public void LoadPage(string url)
        {
            WebView.LoadPage(url);
        }

        public void ReloadPage()
        {
            WebView.Reload();
        }

        private void WebView_LoadPageCompleted(object sender, LoadPageCompletedEventArgs e)
        {
            if (_enterEditStateOnLoad)
            {
                // Cleared first, so a later reload or page load does not re-enter edit mode.
                _enterEditStateOnLoad = false;
                _proxy.GotoWelcomeEditModel();
            }
        }

        /// <summary>
        /// The page of a result screen type, as the proxy releases it into the event's style folder:
        /// 2 shows the multiple-result (card) page, 1 and 4 the single-result page, others the welcome page.
        /// </summary>
        public static string GetScreenPageName(int screenType)
        {
            if (screenType == Configs.ScreenType.MultipleSignInResult)
                return Builtin.ExtScreen.ScreenTypes.MultipleSignInResult;
            if (screenType == Configs.ScreenType.SingleSignInResult || screenType == Configs.ScreenType.SingleSignInOneResult)
                return Builtin.ExtScreen.ScreenTypes.SingleSignInResult;
            return Builtin.ExtScreen.ScreenTypes.Welcome;
        }

        private string GetScreenPagePath(int screenType)
        {
            // Example: event 1024 gives BaseDirectory, then ConfigFileDirName, then "1024", then
            // the page name with the default extension.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.ExtScreen.ConfigFileDirName,
                CurrentEventId.ToString(), GetScreenPageName(screenType) + Builtin.ExtScreen.DefaultConfigFileExtension);
        }

        public void GotoWelcomeScreen(int screenType)
        {
            // Clears any pending edit request, so this load opens the screen normally.
            _enterEditStateOnLoad = false;
            LoadPage(GetScreenPagePath(screenType));
        }

        /// <summary>
        /// 打开欢迎屏并进入编辑状态
        /// </summary>
        public void GotoEditWelcomeScreen()
        {
            // Must be set before LoadPage, because WebView_LoadPageCompleted reads it when loading
            // ends.
            _enterEditStateOnLoad = true;
            LoadPage(GetScreenPagePath(Configs.UsedSignInResultScreenType));
        }

        public void GotoExternalScreen(int screenType, bool isEdit)
        {
            _proxy.GotoExternalScreen(screenType, isEdit);
        }

        /// <summary>
        /// 显示主程序发来的签到结果：多人结果屏交给签到处理器（它决定是否上墙），其它屏幕显示成功签到的人员。
        /// </summary>
        public void ShowSignInResult(SignInWithCodeResult result)
        {
            if (Configs.IsUseMultipleSignInResult)
            {
                DefaultSignInHandler.Instance.ShowSignInResult(result);
            }
            else if (result.IsSuccess && result.UserList != null && result.UserList.Count > 0)
            {
                _proxy.ShowSignInResultToSingleScreen(result.UserList[0], result.IsRepeat, result.CanPrint, true);
            }
        }

        public void StartExtScreenSignIn()
        {
            _proxy.StartExtScreenSignIn();
        }

        public void StopExtScreenSignIn()
        {
            _proxy.StopExtScreenSignIn();
        }

        public void ShowErrorInputErrorMessage()
        {
            _proxy.ShowErrorInputErrorMessage();
        }

        public void ShowMobileOrSignInCodeRepeatErrorMessage()
        {
            _proxy.ShowMobileOrSignInCodeRepeatErrorMessage();
        }

        public void ShowJoinNotFoundErrorMessage()
        {
            _proxy.ShowNotFoundJoinErrorMessage();
        }

        public void ShowJoinNotAllowErrorMessage()
        {
            _proxy.ShowJoinNotAllowErrorMessage();
        }

        public void ShowSignInWaittingMessage()
        {
            _proxy.ShowSignInWaittingMessage();
        }

        public void ShowSignInCountIsEmpty()
        {
            _proxy.ShowSignInCountIsEmpty();
        }

        public void CancelSuspendFaceSignIn()
        {
            _proxy.CancelSuspendFaceSignIn();
        }

        /// <summary>
        /// The proxy builds the payment address from the attendee, so the command's payload is read as the attendee (JSON).
        /// </summary>
        public void ShowJoinPayUrlQrcode(string url)
        {
            _proxy.ShowJoinPayUriQrcode(JSONHelper.Deserialize<CLEventUserJoin>(url));
        }

        public void HideJoinPayUrlQrcode()
        {
            _proxy.HideJoinPayUrlQrcode();
        }

        public void ShowInputInvoiceUrlQrcode(string url)
        {
            _proxy.ShowJoinInputInvoiceUriQrcode(JSONHelper.Deserialize<CLEventUserJoin>(url));
        }

        public void HideInputInvoiceUrlQrcode()
        {
            // Runs page script directly rather than through the proxy, so the loaded page must
            // define engine.ticketboxhide.
            WebView.ExecScript("engine.ticketboxhide();");
        }
    }
}
