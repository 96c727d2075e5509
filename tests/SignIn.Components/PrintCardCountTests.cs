/*
 * Checks that the per-spot and whole-event badge print limits typed into the grid are stored, even
 * after a save that was refused because the spots' limits added up to more than the event's. It
 * stores an event with two active spots and one recycled spot and shows the view in the main
 * window. It then types counts through the grid's editor, runs the save handler by reflection and
 * waits for the list to reload before reading the stored values.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components;
using SignIn.Components.UserRegion.JoinListRegion.PrintChestCard;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// 打印次数 (badge print counts per check-in spot) on a local event, hosted by the main window. Its save button
    /// works online only (a network check): the tests run its click handler.
    /// </summary>
    public class PrintCardCountTests : OfflineEventTest
    {
        private const long EventId = 9124;

        public PrintCardCountTests() : base(EventId) { }

        [Fact]
        public void CountsAfterARefusedSaveAreAllStoredAndTheListKeepsItsSpots()
        {
            var evt = new CLEvent { EventId = EventId, Title = "Test event" };
            new EventModel().AddOrUpdate(evt);
            ApplicationFramework.ChangeCurrentEvent(evt);
            new SpotModel().AddOrUpdate(new CLSpot { EventId = EventId, SpotId = 91241, Title = "Gate A", SpotType = HYEnum.ScanSpotType.SignIn });
            new SpotModel().AddOrUpdate(new CLSpot { EventId = EventId, SpotId = 91242, Title = "Gate B", SpotType = HYEnum.ScanSpotType.SignIn });
            // A recycled spot must not be listed, which is why the grid waits for three rows and
            // not four.
            new SpotModel().AddOrUpdate(new CLSpot { EventId = EventId, SpotId = 91243, Title = "Old gate", SpotType = HYEnum.ScanSpotType.SignIn, IsRecycled = true });

            using (var main = new FrmMain())
            using (var view = new UcConfigPrintCardCount())
            using (var closer = new Timer { Interval = 200 })
            {
                // Closes every modal form on each tick, so a message box shown during a save
                // cannot block the test.
                closer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); }; // the refusal's message box
                closer.Start();
                main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, typeof(FrmMain).GetMethod("FrmMain_Load", BindingFlags.Instance | BindingFlags.NonPublic)); // see EventHomeTests
                main.Show();
                main.Show(view);
                var grid = (DataGridView)view.Controls.Find("tableJoinList", true).Single();
                WaitFor(() => grid.Rows.Count == 3); // 全部, Gate A, Gate B
                // Column 1 holds the count, and the text goes into the cell's editor as if typed.
                Action<int, string> type = (row, count) => { grid.CurrentCell = grid.Rows[row].Cells[1]; grid.EditingControl.Text = count; };
                Action save = () => typeof(UcConfigPrintCardCount).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });

                type(0, "3");
                type(1, "2");
                type(2, "2");
                save(); // refused: 2 + 2 > 3
                type(0, "5");
                type(2, "3");
                // The row's Tag before saving; the reload puts a new Tag in the row, which marks
                // the end of the save.
                var shown = grid.Rows[1].Tag;
                // Now 2 + 3 = 5 fits the event's 5, so this save is accepted, and row 1 keeps the
                // 2 typed before the refusal.
                save();
                WaitFor(() => grid.Rows.Count > 1 && grid.Rows[1].Tag != shown); // listed again after the save

                Assert.Equal(new long[] { 2, 3 }, new[] { 91241L, 91242L }.Select(id => new SpotModel().GetModelByBusinessId(id).JoinMaxSignInPrintCount));
                Assert.Equal(5, ApplicationFramework.CurrentEvent.JoinMaxSignInPrintCount);
                Assert.Equal(new[] { "Gate A", "Gate B" }, grid.Rows.Cast<DataGridViewRow>().Skip(1).Select(r => (string)r.Cells[0].Value));
            }
        }
    }
}
