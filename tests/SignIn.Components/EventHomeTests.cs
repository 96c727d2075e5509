/*
 * Runs the event home screen and the import-log report on a local event set up by
 * OfflineEventTest, which is given this id and the next. The home screen should list only the
 * current event's non-recycled registration spots. The report should count the one stored import
 * log as soon as it opens. Both tests pump the UI with Application.DoEvents because the data
 * arrives after the control is shown, and the log test deletes its rows before and after.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components;
using SignIn.Components.SubUserRegion;
using SignIn.Components.UserRegion.EventHome;
using SignIn.Components.V6.Report;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Framework;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// The event home in the main window lists the event's spots (SUcSpotList through SpotListPresenter) on a local event;
    /// its 数据管理 lists the event's import logs.
    /// </summary>
    public class EventHomeTests : OfflineEventTest
    {
        private const long EventId = 9141;

        public EventHomeTests() : base(EventId, EventId + 1) { }

        [Fact]
        public void EventHomeListsTheEventsLiveRegistrationSpotsOnly()
        {
            var current = new CLEvent { EventId = EventId, Title = "Home test" };
            new EventModel().AddOrUpdate(current);
            var spots = new SpotModel();
            // Of the four spots, only Main gate should be listed: Old gate is recycled, Hall B is
            // an IntoMeeting spot, and the last belongs to event 9142.
            spots.AddOrUpdate(new CLSpot { EventId = EventId, SpotId = 91411, Title = "Main gate", SpotType = HYEnum.ScanSpotType.Regist });
            spots.AddOrUpdate(new CLSpot { EventId = EventId, SpotId = 91412, Title = "Old gate", SpotType = HYEnum.ScanSpotType.Regist, IsRecycled = true });
            spots.AddOrUpdate(new CLSpot { EventId = EventId, SpotId = 91413, Title = "Hall B", SpotType = HYEnum.ScanSpotType.IntoMeeting });
            spots.AddOrUpdate(new CLSpot { EventId = EventId + 1, SpotId = 91421, Title = "Other event", SpotType = HYEnum.ScanSpotType.Regist });
            ApplicationFramework.ChangeCurrentEvent(current);

            using (var main = ShowMain())
            {
                var home = new UcEventHome(EventId);
                main.Show(home);
                var spotList = home.Controls.OfType<SUcSpotList>().Single();
                // Pumps messages until both the spot list and the home's entity are loaded, giving
                // up after ten seconds so the asserts fail instead of the test hanging.
                var watch = Stopwatch.StartNew();
                while ((spotList.Entites == null || home.CurrentEntity == null) && watch.Elapsed < TimeSpan.FromSeconds(10)) Application.DoEvents();

                Assert.Equal("Home test", home.CurrentEntity.Title);
                Assert.Equal(new[] { "Main gate" }, spotList.Entites.Select(s => s.Title).ToArray());
                main.Close();
            }
        }

        /// <summary>数据管理 → 批量添加记录 lists the event's stored import logs as it opens.</summary>
        [Fact]
        public void ImportLogReportListsTheStoredLogsAsItOpens()
        {
            var logs = new ImportJoinLogModel();
            var byEvent = FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
            // Earlier logs of this event are deleted first, so the total counts only the one added
            // here; the finally block deletes them again.
            logs.DeleteByFilter(byEvent);
            logs.AddOrUpdate(new ImportJoinLog { EventId = EventId, LogId = 91401, SourceFileName = "joins.xlsx", SubmitTime = DateTime.Now });
            try
            {
                using (var form = new Form())
                using (var report = new UcImportLogReport(EventId))
                {
                    form.Controls.Add(report);
                    form.Show();
                    // One pass of message processing after Show lets the report load before Total
                    // is read.
                    Application.DoEvents();
                    Assert.Equal(1, report.Total);
                }
            }
            finally
            {
                logs.DeleteByFilter(byEvent);
            }
        }
    }
}
