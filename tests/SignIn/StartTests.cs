using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SignIn.CloudStandIn;
using SignIn.Framework;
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
    }
}
