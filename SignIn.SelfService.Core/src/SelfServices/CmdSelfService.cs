/*
 * Handles "SendCmd" messages from the web view's browser. Each command string is split at its
 * first colon into a name and a parameter, and known names are dispatched: a progress command
 * shows tip text in the view's bar, and a logout command runs the local view's logout-success
 * method. Init must run first so that messages reach ExcuteCmd. Calls on the views go through
 * ViewSafeRunMethod.
 */
using SignIn.Common.Extensions;
using SignIn.Framework;
using SignIn.SelfService.Core.EventArgs;
using SignIn.SelfService.Core.ViewInterfaces;
using System;

namespace SignIn.SelfService.Core.SelfServices
{
    /// <summary>
    /// 命令型自助服务处理模块
    /// </summary>
    public class CmdSelfService : SelfServiceBase
    {
        public CmdSelfService(IWebScreenView webView, ILocalWebServiceView localWebView) : base(webView, localWebView)
        {
        }

        public override void Init()
        {
            _webView.Browser.RegisteHandler<SendCmdEventArgs>("SendCmd", ApplicationFramework_SendCmd);
        }

        private void ApplicationFramework_SendCmd(object sender, SendCmdEventArgs e)
        {
            if (e != null && !string.IsNullOrEmpty(e.Cmd))
            {
                ExcuteCmd(e.Cmd);
            }
        }

        public void ExcuteCmd(string cmd)
        {
            int idx = cmd.IndexOf(":");
            // A string with no colon (idx -1) or with a leading colon stops here. For example,
            // "Logout:" gives the command "Logout" and an empty param.
            if (idx < 1)
                return;
            string command = cmd.Substring(0, idx);
            string param = cmd.Substring(idx + 1);
            try
            {
                // Unknown names match no case and are ignored. Exceptions thrown by a handler are
                // logged and not rethrown.
                switch (command)
                {
                    case "LoginProgress":
                        ShowProgress(param);
                        break;
                    case "Logout":
                        Logout();
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
        }

        private void Logout()
        {
            _webView.ViewSafeRunMethod(_localWebView.LogoutSuccess);
        }

        private void ShowProgress(string msg)
        {
            // The param is split on pipes. For example, "50|Loading|true" gives the tip "Loading",
            // taken from the second field; with fewer than two fields the tip stays empty.
            var arr = msg.Split('|');
            string tip = string.Empty;
            if (arr.Length > 0)
            {
                int percent = arr[0].ToInt();
            }
            if (arr.Length > 1)
            {
                tip = arr[1];
            }
            if (arr.Length > 2)
            {
                bool succ = arr[2].ToUpper() == "TRUE";
            }
            _webView.ViewSafeRunMethod(() =>
            {
                _webView.ShowBar(tip, "");
            });
        }
    }
}
