/*
 * Runs the main program. It starts the framework, exception handling, remoting and the LAN service
 * once, then alternates the login window and the main window until the main window closes with any
 * result other than Retry; the LAN service is stopped after that. Each successful login starts the
 * data synchronizers and registers this machine as a device. A version check begins each time the
 * main window loads.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Components;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters.DataSynchronizer;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.LanServices;
using SignIn.Presenters.Monitors;

namespace SignIn
{
    /// <summary>
    /// 会议助手主程序入口：初始化框架 → 登录 → 主窗体（注销后回到登录）。
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 已下载的更新包交给升级程序（SignIn.AppUpgrader.exe），本程序退出
            if (ApplicationFramework.CheckAndStartUpgradeV2()) return;
            Start();
            // The handler is attached once, before the loop, so later logins do not attach it
            // again.
            AppVerionMonitor.Default.DetectNewVersionCompleted += NewVersionDetected;
            while (Login())
            {
                var main = new FrmMain();
                ApplicationFramework.FormMain = main;
                // 主界面载入（网络模式已定）后检查新版本
                main.Load += (s, e) => AppVerionMonitor.Default.StartDetectNewVersion();
                Application.Run(main);
                // Only a Retry result goes back to the login window; any other result ends the
                // loop.
                if (main.DialogResult != DialogResult.Retry) break;
            }
            LanServiceHost.Instance.StopLanService();
        }

        /// <summary>
        /// 框架初始化（日志、异常处理、签到平台进程、运行参数、语言），外接屏通讯和局域网服务
        /// </summary>
        public static void Start()
        {
            ApplicationFramework.Run();
            // FormMain is read when each exception happens, so the handler uses whichever window
            // is current at that moment, login or main.
            ApplicationFramework.ExceptionHandler = ex => ExceptionHandler.HandleException(ApplicationFramework.FormMain, ex);
            Communication.ConRemoting.Start();
            LanServiceHost.Instance.StartLanService();
        }

        /// <summary>
        /// 有新版本时在后台下载更新包（及升级标记文件）；用户同意（必须更新时不问）则启动升级程序并退出
        /// </summary>
        public static void NewVersionDetected(object sender, DetecteNewVersionCompletedEventArgs e)
        {
            if (!e.HasNewVersion) return;
            Task.Run(() =>
            {
                try
                {
                    HttpHelper.DownloadFile(e.AppNewVersion.Url, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradePackageName));
                    // The flag file, holding the version string, is written only after the
                    // download succeeds; a failed download is logged and skips both the flag and
                    // the prompt.
                    File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.CanUpgradeAppFlagFileName), e.AppNewVersion.Version);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return;
                }
                var form = ApplicationFramework.FormMain;
                // If there is no current form, nothing is asked. A version with Ismust equal to 1
                // skips the question, and the program exits only if CheckAndStartUpgradeV2 returns
                // true.
                form?.SafeRunMethod(() =>
                {
                    if ((e.AppNewVersion.Ismust == 1 || MessageBox.Show(form, string.Format(SR.GetResource("发现新版本 {0}，是否现在升级？"), e.AppNewVersion.Version),
                        SR.GetResource("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) && ApplicationFramework.CheckAndStartUpgradeV2())
                        Application.Exit();
                });
            });
        }

        /// <summary>
        /// 显示登录窗体；登录成功后启动数据同步器
        /// </summary>
        public static bool Login()
        {
            using (var login = new FrmLogin())
            {
                ApplicationFramework.FormMain = login;
                // A cancelled login returns false before any synchronizer starts.
                if (login.ShowDialog() != DialogResult.OK) return false;
            }
            StartSynchronizers();
            RegisterCurrentDevice();
            return true;
        }

        /// <summary>
        /// 本机作为签到设备（按网卡地址查找，没有则登记），签到时以它的设备编号记录
        /// </summary>
        public static void RegisterCurrentDevice()
        {
            var station = WorkStationInfo.CurrentStationInfo;
            var devices = BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>();
            // The MAC address is used as the device code, so on later logins the same machine
            // finds its earlier record instead of adding a new one.
            var device = devices.GetDeviceByCode(station.MacAddress);
            if (device == null)
            {
                device = new CLSignInDevice { DeviceCode = station.MacAddress, DeviceName = station.ComputerName };
                devices.AddOrUpdate(device);
            }
            ApplicationFramework.CurrentDevice = device;
        }

        /// <summary>
        /// 数据同步器在创建时向 ApplicationFramework 登记自己
        /// </summary>
        public static void StartSynchronizers()
        {
            NewEventDataSynchronizer.Default.Init();
            EventDiffDataSynchronizer.Default.Init();
            ApplicationFramework.DefaultJoinModifiedLogRecorder = DefaultJoinModifyLogRecorder.Instance;
            // A LAN client downloads event images through the LAN manager; every other mode uses
            // the remote manager.
            ApplicationFramework.EventImageDownloader = ApplicationFramework.CurrentParameter.IsLanClient
                ? (Framework.Interface.IEventImageDownloader)Lan.EventDownloadLanImageManager.Instance
                : Remote.EventDownloadImageRemoteManager.Instance;
        }
    }
}
