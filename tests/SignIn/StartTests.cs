using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SignIn.CloudStandIn;
using SignIn.Common.EventArgs;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters;
using SignIn.Common.Enums;
using SignIn.Framework.Helper;
using SignIn.Framework.Extensions;
using SignIn.Presenters.Monitors;
using Xunit;

namespace SignIn.Tests.Start
{
    /// <summary>
    /// The main program's start up to a logged-in user: the login form, driven by UserLoginPresenter through the
    /// containers found by name, against the cloud stand-in on a free loopback port.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string _work = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer _server;

        public StartTests()
        {
            _server = SampleStandIn.Start(_work);
            SampleStandIn.PointProgramAt(_server);
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
        }

        public void Dispose()
        {
            ApplicationFramework.CurrentUser = null;
            ApplicationFramework.ChangeCurrentEvent(null);
            _server.Dispose();
            Directory.Delete(_work, true);
        }

        [Fact]
        public void TheLoginFormLogsTheSampleUserInThenTheDeviceAndSynchronizersRegister()
        {
            using (var login = new FrmLogin())
            {
                Assert.Equal("", login.LoginId);
                login.LoginId = "demo";
                login.Password = "demo123";
                using (var closer = new Timer { Interval = 5000 })
                {
                    // A failed login shows its message box: close it, so a broken login fails instead of hanging.
                    closer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != login).ToList()) f.Close(); };
                    closer.Start();
                    login.DoLogin();
                }

                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal("demo", ApplicationFramework.CurrentUser.LoginId);
                Assert.False(string.IsNullOrEmpty(ApplicationFramework.CurrentUser.AccessToken));
            }
            Program.RegisterCurrentDevice();
            Assert.False(string.IsNullOrEmpty(ApplicationFramework.CurrentDevice.DeviceCode));
            Program.StartSynchronizers();
            Assert.NotNull(ApplicationFramework.EventDataSynchronizer);
            Assert.NotNull(ApplicationFramework.EventDiffDataSynchronizer);
            Assert.NotNull(ApplicationFramework.EventImageDownloader);
        }

        /// <summary>The login form's presenter with the given account; returns what it reports.</summary>
        private static LoginCompletedEventArgs Login(string loginId, string password)
        {
            using (var login = new FrmLogin())
            {
                var presenter = new UserLoginPresenter(login);
                LoginCompletedEventArgs completed = null;
                presenter.OnLoginCompleted += (s, e) => completed = e;
                login.LoginId = loginId;
                login.Password = password;
                presenter.DoLogin();
                return completed;
            }
        }

        [Fact]
        public void AWrongPasswordThatTheCloudRefusesComesBackAsTheMessageInsteadOfAnException()
        {
            var completed = Login("demo", "wrong");

            Assert.False(completed.LoginSucessed);
            Assert.Equal("用户名或密码错误", completed.LoginResultMessage);
            Assert.Null(ApplicationFramework.CurrentUser);
        }

        [Fact]
        public void ASpotAccountLogsInAsTheSpotUserWithItsEventAndSpotCurrent()
        {
            SignIn.Tests.Core.CancelSignInTests.Clear();
            Assert.True(Login("spot1", "123456").LoginSucessed);

            Assert.Equal(Builtin.SpotOnlineUserId, ApplicationFramework.CurrentUser.UserId);
            Assert.Equal("主入口", ApplicationFramework.CurrentUser.UserName);
            Assert.Equal(20001, ApplicationFramework.CurrentEvent.EventId);
            Assert.Equal(30001, ApplicationFramework.ActivedSpot.SpotId);
            // A new device is registered in the cloud with the spot's checksum (it has no access token).
            BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>().AddOrUpdate(ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "spot-device" });
            // The event's data came down at login: a check-in at once is done here (the cloud's check-in needs a user token).
            Assert.True(BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetSignInResult(20001, 30001, "100001", "spot-device", 0).IsSignInSuccessCompleted());
            // The next login uploads it first, with the spot's checksum.
            Assert.True(Login("spot1", "123456").LoginSucessed);
            Assert.Single(_server.Store.Col("scanlogs"));
            SignIn.Tests.Core.CancelSignInTests.Clear();
        }

        [Fact]
        public void ANewerVersionIsDownloadedAndItsPackageStartsTheUpgrader()
        {
            File.WriteAllText(Path.Combine(_server.Store.FilesDir, "update.zip"), "package");
            _server.Store.Obj("upgrades")[ApplicationFramework.CurrentParameter.UpgradeVersionKey ?? ""] =
                new JObject { { "version", "99.0.0" }, { "file", "update.zip" }, { "must", "0" } };
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var parameter = ApplicationFramework.CurrentParameter;
            var state = parameter.NetworkState;
            parameter.ChangeNetworkState(RunNetworkState.Online);
            ApplicationFramework.FormMain = null;
            // As the program joins it: the monitor started when the main window loads, the package downloaded on a newer version.
            AppVerionMonitor.Default.DetectNewVersionCompleted += Program.NewVersionDetected;
            try
            {
                AppVerionMonitor.Default.StartDetectNewVersion();
                for (var until = DateTime.Now.AddSeconds(30); !File.Exists(Path.Combine(bin, "Upgrade.flg")) && DateTime.Now < until; System.Threading.Thread.Sleep(50))
                    Application.DoEvents();
                Assert.Equal("package", File.ReadAllText(Path.Combine(bin, "update_file.zip")));

                // The program's start hands the package to the upgrader and ends.
                var main = Process.Start(SystemHelper.GetExeStartInfo(Path.Combine(bin, "31会议助手.exe"), ""));
                var exited = main.WaitForExit(30000);
                if (!exited) main.Kill();
                Assert.True(exited);
                var upgrader = Process.GetProcesses().Single(p => SystemHelper.IsProcessOf(p, "SignIn.AppUpgrader.exe"));
                upgrader.Kill();
                upgrader.WaitForExit();
            }
            finally
            {
                AppVerionMonitor.Default.DetectNewVersionCompleted -= Program.NewVersionDetected;
                parameter.ChangeNetworkState(state);
                File.Delete(Path.Combine(bin, "update_file.zip"));
                File.Delete(Path.Combine(bin, "Upgrade.flg"));
            }
        }
    }
}
