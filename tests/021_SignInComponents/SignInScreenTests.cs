using System;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.UserRegion.SignInRegion;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// A check-in at the check-in screen's spot, through its presenter, on a local (offline, Sqlite) event.
    /// </summary>
    public class SignInScreenTests : OfflineEventTest
    {
        private const long EventId = 9121, SpotId = 91211;

        public SignInScreenTests() : base(EventId) { }

        [Fact]
        public void FirstCheckInSucceedsAndTheSecondIsARepeat()
        {
            var spot = new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Gate A", SpotType = HYEnum.ScanSpotType.General };
            new SpotModel().AddOrUpdate(spot);
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 1, RealName = "Lin", SignInCode = "K7Q2M9P" });
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "Test event" });
            ApplicationFramework.ChangeActivedSpot(spot);
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-TEST" };
            if (ApplicationFramework.App == null) ApplicationFramework.App = new AppConfig();

            using (var screen = new UcSignIn())
            {
                var presenter = new SignInPresenter(screen);
                var first = presenter.DoSignInAndParseSignInResult("k7q2m9p", false, direction: screen.Direction);
                Assert.True(first.IsSuccess, first.Message);
                Assert.False(first.IsRepeat);
                Assert.Equal("Lin", first.UserList[0].RealName);

                var second = presenter.DoSignInAndParseSignInResult("K7Q2M9P", false, direction: screen.Direction);
                Assert.True(second.IsRepeat, second.Message);
            }
        }
    }
}
