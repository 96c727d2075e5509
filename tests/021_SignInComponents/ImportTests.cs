using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using SignIn.Common.Enums;
using SignIn.CloudStandIn;
using SignIn.Common.Filters;
using SignIn.Components;
using SignIn.Components.UserRegion.ImportJoinRegion.v1;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using Xunit;
using static SignIn.Tests.Components.OfflineEventTest;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// Attendee import (v1 wizard): an Excel file of three joins, one with a bad mobile number, read, checked and
    /// imported through ImportEventJoinV1Presenter on the wizard's view (needs a display: xvfb). Importing is an online
    /// job (the joins are uploaded, then the event's list is downloaded again): it runs against the cloud stand-in on a
    /// free loopback port, logged in as the sample user, into the sample event. Creating an event is online too: the cloud
    /// gives it its id, fields and categories; so is saving a spot (the cloud gives a new one its id), and so is reading a
    /// device message (the cloud keeps its read state).
    /// </summary>
    public class ImportTests : IDisposable
    {
        private const long EventId = 20001;
        private readonly string _file = Path.Combine(Path.GetTempPath(), "signin-import-" + Guid.NewGuid().ToString("N") + ".xlsx");
        private readonly string _work = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer _server;
        private readonly RunNetworkState _oldState;
        private readonly OnlineUserInfo _oldUser = ApplicationFramework.CurrentUser;

        public ImportTests()
        {
            _server = SampleStandIn.Start(_work);
            SampleStandIn.PointProgramAt(_server);
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            _oldState = ApplicationFramework.CurrentParameter.NetworkState;
            ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Online);
            string error;
            Assert.True(new UserModel().Login("demo", "demo123", out error), error);
            Clear();
        }

        public void Dispose()
        {
            Clear();
            ApplicationFramework.CurrentParameter.ChangeNetworkState(_oldState);
            ApplicationFramework.CurrentUser = _oldUser;
            _server.Dispose();
            Directory.Delete(_work, true);
            File.Delete(_file);
        }

        private static void Clear()
        {
            new EventJoinModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal));
        }

        private void WriteWorkbook(params string[][] rows)
        {
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("joins");
            for (var r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (var c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            using (var stream = File.Create(_file)) book.Write(stream);
        }

        [Fact]
        public void ANewEventIsCreatedInTheCloudAndStoredWithItsFieldsAndCategory()
        {
            var events = SignIn.Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<SignIn.Core.Interface.IEventModel>();
            var created = new CLEvent { Title = "New meeting", Address = "Hall A", DateFrom = DateTime.Today, DateTo = DateTime.Today.AddDays(1) };
            events.AddOrUpdate(created);

            Assert.True(created.EventId > 0);
            var stored = new EventModel().GetModelByBusinessId(created.EventId);
            Assert.Equal("New meeting", stored.Title);
            Assert.NotEmpty(stored.JoinCates);
            Assert.Contains(stored.Fields, f => f.FieldName == "RealName");
            new EventModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", created.EventId, FilterCompareType.Equal));
        }

        [Fact]
        public void ANewSpotIsSavedInTheCloudAndStoredUnderItsCloudId()
        {
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "示例年会" });
            var spot = new CLSpot { EventId = EventId, Title = "Gate B", EnableSign = true };
            SignIn.Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<SignIn.Core.Interface.ISpotModel>().AddOrUpdate(spot);

            Assert.True(spot.SpotId > 0);
            Assert.Contains("Gate B", File.ReadAllText(Path.Combine(_work, "data.json")));
            Assert.Equal("Gate B", new SpotModel().GetModelByBusinessId(spot.SpotId).Title);
            new SpotModel().DeleteByFilter(FilterCondition.CreateFilterCondition("SpotId", spot.SpotId, FilterCompareType.Equal));
        }

        [Fact]
        public void OpeningAReceivedMessageMarksItReadInTheCloud()
        {
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "示例年会" });
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-READER" };
            var messages = SignIn.Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<SignIn.Core.Interface.IDeviceMessageModel>();
            messages.AddOrUpdate(new DeviceMessage { EventId = EventId, MessageContent = "Doors open", EventDeviceCode = "PC-SENDER", SendToUsers = "PC-READER" });
            var unread = messages.GetUnreadDeviceMessagesPage(EventId, "PC-READER", 1, 10);

            using (var detail = new SignIn.Components.UserRegion.Main.FrmDeviceMessageDetail(unread.Data.Single(), true, true))
            {
                detail.Show();
                WaitFor(() => messages.GetUnreadDeviceMessagesPage(EventId, "PC-READER", 1, 10).Total == 0);
            }
        }

        [Fact]
        public void ThreeJoinsWithOneBadMobileImportTwo()
        {
            var evt = new CLEvent { EventId = EventId, Title = "示例年会" };
            evt.Fields.Add(new CLEventUserJoinField { FieldName = "RealName", DisplayName = "姓名", SortId = 1 });
            evt.Fields.Add(new CLEventUserJoinField { FieldName = "Mobile", DisplayName = "手机", SortId = 2 });
            ApplicationFramework.ChangeCurrentEvent(evt);
            WriteWorkbook(new[] { "姓名", "手机" }, new[] { "孙七", "13800009215" }, new[] { "周八", "12345" }, new[] { "吴九", "13800009216" });

            using (var main = new FrmMain())
            using (var view = new UcTempImportContainer())
            {
                main.Controls.Add(view); // the presenter reports progress and errors through the host
                Assert.NotEqual(IntPtr.Zero, view.Handle);
                var presenter = new ImportEventJoinV1Presenter(view);
                var read = false;
                presenter.ReadAndValidateDataCompleted += (s, e) => read = true;
                presenter.InitView();
                view.CurrentEntity.SourceFileName = _file;
                view.CurrentEntity.NeedValidMobileAndEmailData = true;

                presenter.SelectImportFileCompleted();
                WaitFor(() => view.CurrentEntity.FieldMatchInfos != null && view.CurrentEntity.FieldMatchInfos.Count == 2);
                // the field matching step: titles to the event's fields, mobile tells existing joins
                foreach (var info in view.CurrentEntity.FieldMatchInfos) info.MatchedField = evt.Fields.Single(f => f.DisplayName == info.ColTitle);
                view.CurrentEntity.PrimaryKeyFields = evt.Fields.Where(f => f.FieldName == "Mobile").ToList();
                presenter.ReadAndValidateData();
                WaitFor(() => read);

                Assert.Equal(3, view.CurrentEntity.ImportAllJoins.Count);
                Assert.Equal(new[] { "吴九", "孙七" }, view.CurrentEntity.CanImportJoins.Keys.Select(j => j.RealName).OrderBy(n => n).ToArray());
                Assert.Equal("周八", view.CurrentEntity.FailedJoins.Single().RealName);

                // the final step: the two good rows are uploaded, and the event's list comes back with them beside the
                // four sample joins
                var imported = false;
                presenter.ImportSuccessed += (s, e) => imported = true;
                presenter.DoImport();
                WaitFor(() => imported);
                var names = new EventJoinModel().GetEventAllJoins(EventId).Select(j => j.RealName).ToList();
                Assert.Equal(6, names.Count);
                Assert.Contains("孙七", names);
                Assert.Contains("吴九", names);
                Assert.DoesNotContain("周八", names);
                var end = DateTime.Now.AddSeconds(1); // the worker hides the host's waiting layer last
                while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            }
        }
    }
}
