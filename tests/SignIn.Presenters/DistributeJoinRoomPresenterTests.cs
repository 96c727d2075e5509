/*
 * Exercises DistributeJoinRoomPresenter.UpdatePartner against the local store while shared
 * application state is switched to online and the remote resolver returns null for every type. The
 * constructor sets that state, sets a current event and removes this event's joins, and Dispose
 * undoes each step. Each test seeds two joins, calls UpdatePartner, then pumps Windows messages
 * until the fake view reports success or an error. It then reads the Sqlite table directly. The
 * expected values show the room number and partner names come back upper-cased.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Presenters.Predistribution;
using SignIn.ViewInterfaces;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// Choosing a roommate in the room screen (UcDistributeRoom), online: both joins get the new room and each other's
    /// name, and that reaches the local Sqlite store of the event as well (no cloud here: the upload finds no remote model).
    /// </summary>
    public class DistributeJoinRoomPresenterTests : IDisposable
    {
        /// <summary>
        /// Every insert and delete here is filtered by this id, so cleanup touches only this
        /// fixture's rows.
        /// </summary>
        private const long EventId = 9013;
        /// <summary>
        /// Network state and resolver are static, process-wide settings, so they are saved here and
        /// restored in Dispose for later tests.
        /// </summary>
        private readonly RunNetworkState _oldState;
        private readonly Func<Type, object> _oldRemote = SignIn.Framework.ServiceVisitors.RemoteVisitors.Resolver;

        public DistributeJoinRoomPresenterTests()
        {
            // The parameter object may not exist yet if this fixture runs first, and NetworkState
            // is read from it next.
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            _oldState = ApplicationFramework.CurrentParameter.NetworkState;
            ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Online);
            SignIn.Framework.ServiceVisitors.RemoteVisitors.Resolver = t => null;
            // The event gets one join field, VirtualRoomNo, which the tests write with
            // SetVirtualRoomNo and read back with GetVirtualRoomNo.
            ApplicationFramework.ChangeCurrentEvent(new CLEvent
            {
                EventId = EventId, Title = "Rooms",
                Fields = new List<CLEventUserJoinField> { new CLEventUserJoinField { FieldName = "VirtualRoomNo", DisplayName = "虚拟房号" } }
            });
            // Rows left by an aborted earlier run would break the count of two checked later.
            new EventJoinModel().DeleteByFilter(OfEvent());
        }

        public void Dispose()
        {
            new EventJoinModel().DeleteByFilter(OfEvent());
            ApplicationFramework.ChangeCurrentEvent(null);
            ApplicationFramework.CurrentParameter.ChangeNetworkState(_oldState);
            SignIn.Framework.ServiceVisitors.RemoteVisitors.Resolver = _oldRemote;
        }

        private static FilterCondition OfEvent()
        {
            return FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
        }

        [Fact]
        public void ChosenRoommateIsStoredForBothJoins()
        {
            var model = new EventJoinModel();
            model.AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "Zhang", uuid = "r-zhang" });
            model.AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "Wang", uuid = "r-wang" });
            var view = new FakeView();

            // The save finishes asynchronously and is reported through the view's SaveSuccessed or
            // SaveFailed, which the loop below waits for.
            new DistributeJoinRoomPresenter(view).UpdatePartner(model.GetEventJoinByUuid("r-zhang"), model.GetEventJoinByUuid("r-wang"), "a12");

            var until = DateTime.Now.AddSeconds(20);
            // Application.DoEvents lets work queued to the UI thread run. The loop stops on
            // success, on any reported error, or after 20 seconds. On timeout Saved stays false
            // and the assertion fails.
            while (!view.Saved && view.Error == null && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
            // Error is checked first, so a reported failure shows its message instead of a bare
            // false.
            Assert.Null(view.Error);
            Assert.True(view.Saved);
            // Reading through the Sqlite data access, not the model, checks what actually reached
            // the local store.
            var stored = new SignIn.DataAccess.Sqlite.EventJoinDataAccess().GetAllByFilter(OfEvent());
            Assert.Equal(2, stored.Count);
            foreach (var join in stored)
            {
                Assert.Equal("A12", join.GetVirtualRoomNo());
                // Each join holds the other's name upper-cased: for Zhang the partner is "WANG",
                // for Wang it is "ZHANG". The room "a12" is stored as "A12".
                Assert.Equal(join.RealName == "Zhang" ? "WANG" : "ZHANG", join.PredistributePartnerNames);
            }
        }

        [Fact]
        public void RoommatesPairedAgainBothKeepTheNewRoom()
        {
            var model = new EventJoinModel();
            // Each triple is RealName, uuid and current partner name, so both joins start already
            // paired in room a11.
            foreach (var pair in new[] { new[] { "Zhang", "r-zhang", "WANG" }, new[] { "Wang", "r-wang", "ZHANG" } })
            {
                var join = new CLEventUserJoin { EventId = EventId, RealName = pair[0], uuid = pair[1], PredistributePartnerNames = pair[2] };
                join.SetVirtualRoomNo("a11");
                model.AddOrUpdate(join);
            }
            var view = new FakeView();

            new DistributeJoinRoomPresenter(view).UpdatePartner(model.GetEventJoinByUuid("r-zhang"), model.GetEventJoinByUuid("r-wang"), "a12");

            var until = DateTime.Now.AddSeconds(20);
            while (!view.Saved && view.Error == null && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(view.Saved);
            foreach (var join in new SignIn.DataAccess.Sqlite.EventJoinDataAccess().GetAllByFilter(OfEvent()))
            {
                // After re-pairing, neither row may keep the old room A11.
                Assert.Equal("A12", join.GetVirtualRoomNo());
                Assert.Equal(join.RealName == "Zhang" ? "WANG" : "ZHANG", join.PredistributePartnerNames);
            }
        }

        /// <summary>
        /// Records the outcome in Saved or Error. ShowWarning, ShowError and HandleException all
        /// set Error, so any failure path ends the wait loop. ShowQuestion answers OK so
        /// confirmation prompts pass.
        /// </summary>
        private class FakeView : ISignInEventJoinDetailView
        {
            public bool Saved;
            public Exception Error;
            public CLSpot SignInSpot { get { return null; } }
            public void ShowBindCardSuccessMessage(string msg) { }
            public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;
            public void SaveSuccessed() { Saved = true; }
            public void SaveFailed(string failedMessage) { Error = new Exception(failedMessage); }
            public CLEventUserJoin CurrentEntity { get; set; }
            public void ShowMessage(string message, string title = "提示") { }
            public void ShowWarning(string warning, string title = "警告") { Error = new Exception(warning); }
            public void ShowError(string error, string title = "错误") { Error = new Exception(error); }
            public DialogResult ShowQuestion(string question, string title = "提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) { return DialogResult.OK; }
            public void HandleException(Exception ex) { Error = ex; }
            public void ShowWaiting() { }
            public bool HasWaitLayer() { return false; }
            public void ShowProgress(int progress, string useState = "", bool showInWaitingLayer = true) { }
            public void HideProgress() { }
            public void HideWaiting() { }
            /// <summary>
            /// Runs the action at once on the calling thread, with no marshalling.
            /// </summary>
            public Action<Action> UiInvoke { get { return a => a(); } }
            public ToolTip DefaultToolTip { get { return null; } }
        }
    }
}
