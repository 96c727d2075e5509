/*
 * Starts the external-screen WinForms process. It turns on visual styles and logging and hooks the
 * exit and global exception handlers. It then parses the first command-line argument into Configs
 * and ApplicationFramework settings, points the service helper at the configured address and
 * creates the running parameter. When multiple sign-in results are enabled, a startup dialog must
 * return OK before the main form runs. Any exception thrown during startup is logged and shown in
 * a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SignIn.Cef;
using SignIn.ExternalScreen.Properties;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Resource;
using SignIn.Framework.Helper.LanService;

namespace SignIn.ExternalScreen
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            log4net.Config.XmlConfigurator.Configure();
            Application.ApplicationExit += Application_ApplicationExit;
            // This must be called before any window is created. With CatchException, UI-thread
            // exceptions go to Application_ThreadException instead of ending the process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            try
            {
                ParseArgs(args);
                QDServiceHelper.SetServiceBaseUrl(Configs.ServiceAddress);
                // The system settings (network check, hint tones) are read from here, as in the main program.
                ApplicationFramework.CurrentParameter = new RunningParameter();

                // If the multiple-result setting is off, the startup dialog is skipped and the
                // main form always runs.
                bool isContinue = true;
                if (Configs.IsUseMultipleSignInResult)
                {
                    FrmStartup frmStartup = new FrmStartup();
                    isContinue = DialogResult.OK == frmStartup.ShowDialog();
                }                
                if (isContinue)
                {
                    Application.Run(new FrmMain());
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// 解析入参 "index|screenType|cmd[,imgType]|openGate|gateIp" into Configs and ApplicationFramework.
        /// </summary>
        internal static void ParseArgs(string[] args)
        {
            // 解析入参
            int index = -1;
            int type = -1;
            string cmd = string.Empty;
            int imgType = 0;
            bool openGate = false;
            if (args != null && args.Any())
            {
                string screenIndex = args[0];
                // RemoveEmptyEntries drops empty fields, so later fields shift left. For example,
                // an empty screen-type field makes the command the second entry, where it fails to
                // parse as the type and is lost as the command.
                string[] inParam = screenIndex.Split(new char[] { KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries);
                if (inParam.Length >= 1)
                {
                    int tempIndex = 0;
                    // A negative or non-numeric index leaves index at -1, which later selects the
                    // last screen.
                    if (int.TryParse(inParam[0], out tempIndex) && tempIndex > -1)
                    {
                        index = tempIndex;
                    }
                    int tempType = 0;
                    if (inParam.Length > 1 && int.TryParse(inParam[1], out tempType) && tempType > -1)
                    {
                        type = tempType;
                    }                        
                    if (inParam.Length > 2)
                    {
                        // A non-numeric image type leaves imgType at 0, because TryParse writes 0
                        // when it fails.
                        var exParam = inParam[2].Split(KeyChars.SplitChar);
                        if (exParam.Length > 0)
                        {
                            cmd = exParam[0];
                        }
                        if (exParam.Length > 1)
                        {
                            int.TryParse(exParam[1], out imgType);
                        }
                    }
                    if (inParam.Length > 3)
                    {
                        // An unparsable value sets the flag to false. With fewer than four fields,
                        // the ApplicationFramework flag is left as it was.
                        bool.TryParse(inParam[3], out openGate);
                        ApplicationFramework.IsSignInSuccessOpenWingGate = openGate;
                    }

                    if (inParam.Length > 4)
                    {                            
                        ApplicationFramework.DefaultWingGateIpAddress = inParam[4];
                    }

                }
            }
            // These are assigned even when args is null or empty. That gives type -1, the last
            // screen, an empty command and image type 0.
            Configs.UsedSignInResultScreenType = type;
            // For example, with three monitors and no valid index, this gives 2. A given index is
            // not checked against the screen count.
            Configs.DisplayScreenIndex = index < 0 ? Screen.AllScreens.Length - 1 : index;
            Configs.BeginExtScreenCmd = cmd;
            Configs.CustomScreenType = imgType;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // If ExceptionObject is not an Exception, nothing is logged or shown.
            var ex =  e.ExceptionObject as Exception;
            if (null != ex)
            {
                Common.Logger.Error(ex);
                MessageBox.Show(SR.GetResource("出现未处理错误：") + ex.Message, SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Common.Logger.Error(e.Exception);
            MessageBox.Show(SR.GetResource("[Unhandled]出现未处理线程错误：") + e.Exception.Message, SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // Any exception from shutdown is swallowed so that it cannot interrupt exit.
                CefConfig.Shutdown();
                Console.WriteLine("调用关闭");
            }
            catch{ }
        }
    }
}
