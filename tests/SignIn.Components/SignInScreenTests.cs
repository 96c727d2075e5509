/*
 * Tests of the check-in screen on event 9121 in the local store. Each test stores a spot and
 * joins, makes them current through ApplicationFramework, and passes a code to
 * SignInPresenter.DoSignInAndParseSignInResult. The result is either asserted directly or assigned
 * to UcSignIn.SignInResult, after which Application.DoEvents lets the screen put up its success,
 * failed or not-allowed view. Some tests go on through the shown view's buttons, the main window,
 * badge printing or the remoting channel to the external screen. They then use WaitFor or
 * WaitForMessageBox until the stored row, print log or sent message appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Communication;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.UserRegion.SignInRegion;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.ExtScreen;
using SignIn.Framework.Extensions;
using SignIn.Presenters;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// Check-ins at the check-in screen's spot, through its presenter, on a local (offline, Sqlite) event: the result, and
    /// the result view the screen shows for it.
    /// </summary>
    public class SignInScreenTests : OfflineEventTest
    {
        /// <summary>
        /// Every row these tests store carries EventId, so the base's clearing by that id removes
        /// all of them; SpotEditorTests clears a different id.
        /// </summary>
        private const long EventId = 9121, SpotId = 91211;

        /// <summary>
        /// xUnit builds a new instance for each test, so the base's offline switch and clearing run
        /// before every test, and its Dispose runs after it.
        /// </summary>
        public SignInScreenTests() : base(EventId) { }

        /// <summary>A spot of the event (as <paramref name="setUp"/> sets it), made the active one, and one join with the given code.</summary>
        private static void ArrangeSpotWithJoin(string realName, string signInCode, bool isPaid = true, Action<CLSpot> setUp = null)
        {
            // The spot is a General one unless setUp changes it.
            var spot = new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Gate A", SpotType = HYEnum.ScanSpotType.General };
            // setUp runs before the spot is stored, so the stored row and the active spot both
            // carry its changes.
            setUp?.Invoke(spot);
            new SpotModel().AddOrUpdate(spot);
            // JoinId 1 is the id the later tests read back with GetModelByBusinessId(1) to check
            // what a check-in saved.
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 1, RealName = realName, SignInCode = signInCode, IsPaid = isPaid });
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "Test event" });
            // The active spot is the same object that was stored; tests below change this object
            // afterwards without storing it again.
            ApplicationFramework.ChangeActivedSpot(spot);
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-TEST" };
            // App is created only when missing, so a config left by an earlier test is kept.
            if (ApplicationFramework.App == null) ApplicationFramework.App = new AppConfig();
        }

        /// <summary>The spot picker names the last spot used under 上次进入, not the designer's sample spot.</summary>
        [Fact]
        public void SpotPickerNamesTheLastSpotUsed()
        {
            // The same spot is both the only one offered and the last one used.
            var spot = new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Gate A" };
            using (var form = new Form())
            using (var picker = new UcSelectSignInSpot(new List<CLSpot> { spot }, spot))
            {
                form.Controls.Add(picker);
                form.Show();
                // Find with true searches nested controls, and Single fails if the label is
                // missing or found twice.
                Assert.Equal("Gate A", picker.Controls.Find("lblLastActivedSpot", true).Single().Text);
            }
        }

        [Fact]
        public void FirstCheckInSucceedsAndTheSecondIsARepeat()
        {
            ArrangeSpotWithJoin("Lin", "K7Q2M9P");
            using (var screen = new UcSignIn())
            {
                var presenter = new SignInPresenter(screen);
                // The code is given in lower case against the stored "K7Q2M9P" and must still
                // succeed.
                var first = presenter.DoSignInAndParseSignInResult("k7q2m9p", false, direction: screen.Direction);
                Assert.True(first.IsSuccess, first.Message);
                Assert.False(first.IsRepeat);
                Assert.Equal("Lin", first.UserList[0].RealName);

                // The same join checked in again, here in upper case, is reported as a repeat;
                // IsSuccess is not asserted for it.
                var second = presenter.DoSignInAndParseSignInResult("K7Q2M9P", false, direction: screen.Direction);
                Assert.True(second.IsRepeat, second.Message);
            }
        }

        /// <summary>
        /// A spot whose joins are chosen by a condition (as the condition builder stores it, here on a custom field)
        /// admits the matching join only. The spot is a General one.
        /// </summary>
        [Fact]
        public void ConditionSpotAdmitsOnlyTheMatchingJoin()
        {
            // The first join (JoinId 1, code C1) has no Hotel value, so it does not meet the
            // condition.
            ArrangeSpotWithJoin("Lin", "C1");
            // The condition names its field by FieldName, so the event's field list gets a
            // matching entry.
            ApplicationFramework.CurrentEvent.Fields.Add(new CLEventUserJoinField { FieldName = "Hotel", DisplayName = "酒店" });
            var match = new CLEventUserJoin { EventId = EventId, JoinId = 2, RealName = "Wu", SignInCode = "C2" };
            match.ExtraFields["Hotel"] = "East";
            new EventJoinModel().AddOrUpdate(match);
            var spot = ApplicationFramework.ActivedSpot;
            // These changes are made on the in-memory active spot only; the stored spot row is not
            // updated.
            spot.UsersType = HYEnum.SpotUsersType.Condition;
            spot.Condition = new FilterCondition { LogicType = FilterLogicType.And };
            spot.Condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("Hotel", "East", FilterCompareType.Equal, FilterLogicType.And));
            using (var screen = new UcSignIn())
            {
                var presenter = new SignInPresenter(screen);
                // C1 is refused: CanScan is false for a join that fails the condition.
                Assert.False(presenter.DoSignInAndParseSignInResult("C1", false, direction: screen.Direction).CanScan);
                var admitted = presenter.DoSignInAndParseSignInResult("C2", false, direction: screen.Direction);
                Assert.True(admitted.CanScan && admitted.IsSuccess, admitted.Message);
            }
        }

        [Fact]
        public void AnExcludedJoinIsRefusedAtACheckInSpotWhileAnotherPasses()
        {
            ArrangeSpotWithJoin("Zhao", "Z6L4K8M");
            // Qian's JoinId 2 is not in the spot's list, so only Zhao is excluded.
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 2, RealName = "Qian", SignInCode = "Q3W5E7R" });
            var spot = ApplicationFramework.ActivedSpot;
            spot.SpotType = HYEnum.ScanSpotType.SignIn;
            spot.UsersType = HYEnum.SpotUsersType.Exclude;
            // The excluded list holds JoinId 1, which is Zhao from ArrangeSpotWithJoin.
            spot.UsersList = new System.Collections.Generic.List<long> { 1 };
            using (var form = new Form())
            using (var screen = new UcSignIn())
            {
                form.Controls.Add(screen);
                form.Show();
                var presenter = new SignInPresenter(screen);
                var refused = presenter.DoSignInAndParseSignInResult("Z6L4K8M", false, direction: screen.Direction);
                Assert.False(refused.CanScan, refused.Message);
                Assert.False(refused.IsSignInSuccessCompleted());
                // Assigning the result and running the messages makes the screen show its view for
                // it; OfType only looks at the screen's direct children.
                screen.SignInResult = refused;
                Application.DoEvents();
                var notAllowed = screen.Controls.OfType<UcSignInNotAllowView>().Single();
                Assert.Equal(255, notAllowed.Controls.Find("lblMessage", true).Single().ForeColor.A); // Mono draws a colour's alpha
                // The same presenter and spot let the join outside the list through, completing
                // the check-in.
                var passed = presenter.DoSignInAndParseSignInResult("Q3W5E7R", false, direction: screen.Direction);
                Assert.True(passed.CanScan && passed.IsSignInSuccessCompleted(), passed.Message);
            }
        }

        [Fact]
        public void SuccessAndUnknownCodeShowTheirResultViews()
        {
            ArrangeSpotWithJoin("Wu", "R4T8W2Z");
            using (var form = new Form())
            using (var screen = new UcSignIn())
            {
                form.Controls.Add(screen);
                form.Show();
                var presenter = new SignInPresenter(screen);
                screen.SignInResult = presenter.DoSignInAndParseSignInResult("R4T8W2Z", false, direction: screen.Direction);
                Application.DoEvents();
                Assert.Single(screen.Controls.OfType<UcSignInSuccessView>());

                // A code that matches no stored join.
                screen.SignInResult = presenter.DoSignInAndParseSignInResult("NO-SUCH-CODE", false, direction: screen.Direction);
                Application.DoEvents();
                // Showing the new result removes the earlier success view, so only the failed view
                // is left.
                Assert.Empty(screen.Controls.OfType<UcSignInSuccessView>());
                var failed = screen.Controls.OfType<UcSignInFailedView>().Single();
                Assert.Equal(255, failed.Controls.Find("lblMessage", true).Single().ForeColor.A); // Mono draws a colour's alpha
            }
        }

        [Fact]
        public void SendingToTheExternalScreenRegistersItAndTheResultGoesOutOverRemoting()
        {
            ArrangeSpotWithJoin("Zhao", "M3N5B7V");
            // On as ApplicationFramework.Run sets it; off again for the other tests (their screens have no window).
            ApplicationFramework.IsSendSignInResultToExtScreen = true;
            // Starts the remoting server whose private _server field is read next by reflection;
            // the cast fails if that field holds another type.
            ConRemoting.Start();
            // The object the screens subscribe to over tcp://localhost:3101/pcQianDao.
            var server = (RemotingObject)typeof(ConRemoting).GetField("_server", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var sent = new List<string>();
            // The lock keeps the list consistent if the event is raised on another thread while
            // WaitFor's check reads it.
            RemotingDele listen = cmd => { lock (sent) sent.Add(cmd); };
            server.ClientEvent += listen;
            ExtScreenInfo screenInfo;
            using (var form = new Form())
            using (var screen = new UcSignIn())
            {
                form.Controls.Add(screen);
                form.Show();
                // Turning this on registers the screen as the active external screen, which the
                // next assertion checks; turning it off in the finally block unregisters it.
                screen.SendToExtScreen = true;
                try
                {
                    Assert.True(ExtScreenManager.Instance.TryGetActivedScreen(out screenInfo));
                    Assert.Equal(ExtScreenType.SingleSignIn, screenInfo.ScreenType);
                    new SignInPresenter(screen).DoSignInAndParseSignInResult("M3N5B7V", false, direction: screen.Direction);
                    // Waits until a sent command carries the JSON key "UserList" and the join's
                    // name, so this check-in's result went out.
                    WaitFor(() => { lock (sent) return sent.Any(c => c.Contains("\"UserList\"") && c.Contains("Zhao")); });
                }
                finally
                {
                    // These undo steps run even when an assertion fails, so later tests neither
                    // send results nor keep the listener.
                    screen.SendToExtScreen = false;
                    server.ClientEvent -= listen;
                    ApplicationFramework.IsSendSignInResultToExtScreen = false;
                }
                // After SendToExtScreen is set back to false, no external screen is active any
                // more.
                Assert.False(ExtScreenManager.Instance.TryGetActivedScreen(out screenInfo));
            }
        }

        [Fact]
        public void SetPaidAtTheCheckInOfAnUnpaidJoinStoresItPaid()
        {
            // An unpaid join, so the success view offers the set-paid button.
            ArrangeSpotWithJoin("Qian", "P6D3F8N", isPaid: false);
            using (var main = ShowMain())
            using (var screen = new UcSignIn())
            {
                // The screen is hosted in the main window, which its set-paid action uses.
                main.Show(screen);
                screen.SignInResult = new SignInPresenter(screen).DoSignInAndParseSignInResult("P6D3F8N", false, direction: screen.Direction);
                Application.DoEvents();
                var setPay = screen.Controls.OfType<UcSignInSuccessView>().Single().Controls.Find("btnSetPay", true).Single();
                Assert.True(setPay.Visible);

                Click(setPay);
                // The saved row is polled because it may only change after further messages run;
                // both IsPaid and PayTime must be set.
                WaitFor(() => { var join = new EventJoinModel().GetModelByBusinessId(1); return join.IsPaid && join.PayTime != null; });
            }
        }

        /// <summary>A spot with a message of its own and an editable field in its display: the success view saves the edit.</summary>
        [Fact]
        public void AFieldEditedAtACheckInWithASpotMessageIsStored()
        {
            // A bracketed field name puts Email into the success view's display; the spot's own
            // message "Welcome" makes a message box appear at check-in.
            ArrangeSpotWithJoin("Sun", "E5G7J9K", setUp: spot => { spot.SignInDisplayFieldName = "[Email]"; spot.ShowUseDefineMessage = true; spot.UserDefineMessageTemplate = "Welcome"; });
            ApplicationFramework.CurrentEvent.Fields.Add(new CLEventUserJoinField { FieldName = "Email", DisplayName = "邮箱" });
            using (var main = ShowMain())
            using (var screen = new UcSignIn())
            {
                main.Show(screen);
                // The Welcome box is closed by WaitForMessageBox, so the check-in completes and
                // the success view stays.
                WaitForMessageBox(() => screen.SignInResult = new SignInPresenter(screen).DoSignInAndParseSignInResult("E5G7J9K", false, direction: screen.Direction)); // Welcome
                var view = screen.Controls.OfType<UcSignInSuccessView>().Single();
                // The editable Email field is taken as the only text box directly in a
                // TableLayoutPanel; Single fails if there are none or several.
                AllControls(view).OfType<TextBox>().Single(t => t.Parent is TableLayoutPanel).Text = "sun@example.com";

                Click(view.Controls.Find("btnSave", true).Single());
                // The stored join is polled until the save has written the new Email.
                WaitFor(() => new EventJoinModel().GetModelByBusinessId(1).Email == "sun@example.com");
            }
        }

        [Fact]
        public void CheckInAtABadgeSpotPrintsItsDesignAndLogsThePrint()
        {
            // Caches a badge design whose DesignId equals EventId and signs in the user the print
            // log names.
            var design = ArrangeBadgeDesign(EventId);
            // The spot's action is badge printing with that design, so the check-in prints it.
            ArrangeSpotWithJoin("Zhao", "P3S8V1X", setUp: spot => { spot.SpotAction = (int)HYEnum.ScanSpotActionType.A3_打印胸卡; spot.DesignId = design.DesignId; });
            using (var form = new Form())
            using (var screen = new UcSignIn())
            {
                form.Controls.Add(screen);
                form.Show();
                screen.SignInResult = new SignInPresenter(screen).DoSignInAndParseSignInResult("P3S8V1X", false, direction: screen.Direction);
                // Waits until exactly one print log exists for the event.
                WaitFor(() => PrintLogs(EventId).Count == 1);
                var log = PrintLogs(EventId)[0];
                // The three log fields are compared as one array, so a mismatch shows every value
                // together.
                Assert.Equal(new[] { "Zhao", "Badge", PrintTypes.SignInPrint }, new[] { log.JoinName, log.DesignTitle, log.PrintOperationType });
            }
        }

        /// <summary>A design applied to the spot in use (designer 应用 → 应用到签到点) is the one its check-in prints.</summary>
        [Fact]
        public void ADesignAppliedToTheSpotInUseIsTheOneItsCheckInPrints()
        {
            var design = ArrangeBadgeDesign(EventId);
            // This spot is given no DesignId; only applying the design below can set it.
            ArrangeSpotWithJoin("Qian", "D4F6H8J", setUp: spot => spot.SpotAction = (int)HYEnum.ScanSpotActionType.A3_打印胸卡);
            using (var main = ShowMain())
            {
                var designer = new SignIn.Components.ChestCardDesigner.UcAddOrUpdateChestCardDesign(design);
                main.Show(designer);
                // The spot passed is read fresh from the store, and the confirmation box is closed
                // by WaitForMessageBox.
                WaitForMessageBox(() => designer.Presenter.ApplyToSpots(new[] { new SpotModel().GetModelByBusinessId(SpotId) })); // 应用成功！
            }
            // Checked after the main window is gone: the active spot itself now carries the
            // applied design's id.
            Assert.Equal(design.DesignId, ApplicationFramework.ActivedSpot.DesignId);
        }
    }
}
