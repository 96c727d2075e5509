using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Presenters.Print.CardDesign;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// Base of the tests that work on a local (offline, Sqlite) event: the program runs offline while the test runs, and the
    /// events' joins, check-ins, badge print logs, spots and event rows are removed before and after.
    /// </summary>
    public abstract class OfflineEventTest : IDisposable
    {
        private readonly long[] _eventIds;
        private readonly RunNetworkState _oldState;

        protected OfflineEventTest(params long[] eventIds)
        {
            _eventIds = eventIds;
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            _oldState = ApplicationFramework.CurrentParameter.NetworkState;
            ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Offline);
            Clear();
        }

        public virtual void Dispose()
        {
            Clear();
            ApplicationFramework.ChangeActivedSpot(null);
            ApplicationFramework.ChangeCurrentEvent(null);
            ApplicationFramework.CurrentUser = null;
            ApplicationFramework.CurrentParameter.ChangeNetworkState(_oldState);
        }

        /// <summary>
        /// A badge design of the event (a QR code layer) in the design cache the printing reads, and a signed-in user who
        /// prints (the print logs name them). Printing needs the default printer tests/run.sh sets up.
        /// </summary>
        internal static ChestCardDesign ArrangeBadgeDesign(long eventId)
        {
            ApplicationFramework.CurrentUser = new OnlineUserInfo(new CLUser { UserId = 42 }, "printer", "p");
            var design = new ChestCardDesign { DesignId = eventId, EventId = eventId, Title = "Badge", FrontStyle = new ChestCardCanvas
                { Width = 90, Height = 120, Layers = new List<ChestCardLayer> { new ChestCardLayer { Name = "CodeImage", Width = 40, Height = 40 } } } };
            EventCardDesignCenter.Instance.Refresh(design);
            return design;
        }

        internal static IList<PrintCardLog> PrintLogs(long eventId)
        {
            return new PrintCardLogModel().GetEventAllPrintCardLogs(eventId);
        }

        /// <summary>Runs the UI's messages until <paramref name="done"/> holds, 30 s at most.</summary>
        internal static void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>Runs <paramref name="act"/>, then the UI's messages until a message box shows (30 s at most); the box is closed.</summary>
        internal static void WaitForMessageBox(Action act)
        {
            var shown = false;
            using (var closer = new System.Windows.Forms.Timer { Interval = 500 })
            {
                closer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { f.Close(); shown = true; } };
                closer.Start();
                act();
                WaitFor(() => shown);
            }
        }

        /// <summary>The main window, shown without its Load: the container presenter reads the entry assembly, which the runner lacks.</summary>
        internal static FrmMain ShowMain()
        {
            var main = new FrmMain();
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(FrmMain).GetMethod("FrmMain_Load", BindingFlags.Instance | BindingFlags.NonPublic));
            main.Show();
            return main;
        }

        /// <summary>A click as the mouse gives it (the skinned buttons are not selectable, so PerformClick does nothing).</summary>
        internal static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Every control under <paramref name="parent"/>, depth first.</summary>
        internal static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in AllControls(c)) yield return child;
            }
        }

        private void Clear()
        {
            ApplicationFramework.Caching = false; // a join cache (an online test's download turns it on) would keep removed joins
            foreach (var eventId in _eventIds)
            {
                var byEvent = FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal);
                new EventJoinModel().DeleteByFilter(byEvent);
                new ScanLogModel().DeleteByFilter(byEvent);
                new PrintCardLogModel().DeleteByFilter(byEvent);
                new SpotModel().DeleteByFilter(byEvent);
                new EventModel().DeleteByFilter(byEvent);
            }
        }
    }
}
