/*
 * Starts the self-service machine by passing the command-line arguments to App.Run, then builds a
 * borderless window that covers the primary screen and holds one browser control. The browser's
 * bound view is stored on App and handed to ContainerService. The LAN service starts only once the
 * window is shown, and the startup screen loads afterwards whether or not that service started.
 */
using System;
using System.Windows.Forms;
using SignIn.Cef;
using SignIn.Common;
using SignIn.SelfService.Core;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.SelfServices;
using SignIn.SelfService.LocalServices;

namespace SignIn.SelfService
{
    static class Program
    {
        /// <summary>
        /// 自助签到机，由签到程序启动（SignIn.Components FrmMain.OpenSignMachine）。参数："签到服务地址" 所属进程ID [授权码]
        /// （所属进程是启动它的签到程序，其退出时自助机也退出；带授权码时启动后自动登录）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                int ownerPid;
                // A missing address becomes null, a missing or non-numeric owner ID becomes 0, and
                // a missing third argument becomes an empty string; for example, a single argument
                // gives (args[0], 0, "").
                App.Run(new StartArguments(args.Length > 0 ? args[0] : null,
                    args.Length > 1 && int.TryParse(args[1], out ownerPid) ? ownerPid : 0,
                    args.Length > 2 ? args[2] : ""));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                MessageBox.Show(ex.Message, "SignIn.SelfService", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // If startup fails, Main ends here with exit code 1 and no window is created.
                Environment.ExitCode = 1;
                return;
            }

            App.WorkingScreen = Screen.PrimaryScreen;
            var form = new Form
            {
                Text = "SignIn.SelfService",
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.Manual,
                Bounds = App.WorkingScreen.Bounds
            };
            var browser = new UcCefBrowser { Dock = DockStyle.Fill };
            form.Controls.Add(browser);
            App.FormMain = form;
            var view = new CefScreenViewBound(browser);
            App.LocalWebView = view;
            new ContainerService(view, view).Init();
            form.Shown += (s, e) =>
            {
                try
                {
                    ServiceHelper.StartLanService();
                    App.LocalWebServiceAddress = ServiceHelper.GetServiceUrl();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                view.GotoStartupScreen();
            };
            Application.Run(form);
        }
    }
}
