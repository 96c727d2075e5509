using System;
using System.Linq;
using System.Windows.Forms;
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
    /// The check-in screen shows a check-in's result in the result view that fits it: success, or failed for an unknown code.
    /// </summary>
    public class SignInResultViewTests : OfflineEventTest
    {
        private const long EventId = 9122, SpotId = 91221;

        public SignInResultViewTests() : base(EventId) { }

        [Fact]
        public void SuccessAndUnknownCodeShowTheirResultViews()
        {
            var spot = new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Gate B", SpotType = HYEnum.ScanSpotType.General };
            new SpotModel().AddOrUpdate(spot);
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 1, RealName = "Wu", SignInCode = "R4T8W2Z" });
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "Test event" });
            ApplicationFramework.ChangeActivedSpot(spot);
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-TEST" };
            if (ApplicationFramework.App == null) ApplicationFramework.App = new AppConfig();

            using (var form = new Form())
            using (var screen = new UcSignIn())
            {
                form.Controls.Add(screen);
                form.Show();
                var presenter = new SignInPresenter(screen);
                screen.SignInResult = presenter.DoSignInAndParseSignInResult("R4T8W2Z", false, direction: screen.Direction);
                Application.DoEvents();
                Assert.Single(screen.Controls.OfType<UcSignInSuccessView>());

                screen.SignInResult = presenter.DoSignInAndParseSignInResult("NO-SUCH-CODE", false, direction: screen.Direction);
                Application.DoEvents();
                Assert.Empty(screen.Controls.OfType<UcSignInSuccessView>());
                Assert.Single(screen.Controls.OfType<UcSignInFailedView>());
            }
        }
    }
}
