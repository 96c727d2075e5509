using System;
using System.IO;
using SignIn.CloudStandIn;
using SignIn.Common.Enums;
using SignIn.Core;
using SignIn.Framework;
using Xunit;

namespace SignIn.Tests
{
    /// <summary>
    /// Base of the tests that run against the sample cloud stand-in (in this process, working copy in a temporary folder),
    /// logged in as the sample user, in the given network state; the state and the user are put back afterwards.
    /// </summary>
    public abstract class SampleCloudTest : IDisposable
    {
        protected readonly string Work = Path.Combine(Path.GetTempPath(), "cloud-" + Guid.NewGuid().ToString("N"));
        private readonly RunNetworkState _oldState;
        private readonly OnlineUserInfo _oldUser = ApplicationFramework.CurrentUser;
        protected readonly StandInServer Server;

        protected SampleCloudTest(RunNetworkState state)
        {
            Server = SampleStandIn.Start(Work);
            SampleStandIn.PointProgramAt(Server);
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            _oldState = ApplicationFramework.CurrentParameter.NetworkState;
            ApplicationFramework.CurrentParameter.ChangeNetworkState(state);
            string error;
            Assert.True(new UserModel().Login("demo", "demo123", out error), error);
        }

        public virtual void Dispose()
        {
            ApplicationFramework.CurrentParameter.ChangeNetworkState(_oldState);
            ApplicationFramework.CurrentUser = _oldUser;
            Server.Dispose();
            Directory.Delete(Work, true);
        }
    }
}
