using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion;
using SignIn.Components.UserRegion.EventHome;
using SignIn.Components.UserRegion.ImportJoinRegion.v1;
using SignIn.Components.UserRegion.JoinListRegion;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource.EventImages;
using SignIn.Framework.ServiceVisitors;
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
    /// gives it its id, fields and categories; so is saving a spot (the cloud gives a new one its id), so is a join photo
    /// set in the join editor (uploaded to the cloud), renaming this device, editing the event from its home
    /// and reading a device message (the cloud keeps its read state).
    /// </summary>
    public class ImportTests : SampleCloudTest
    {
        private const long EventId = 20001, FaceEventId = 20002;
        /// <summary>
        /// A fresh path for each test instance, since xUnit makes one instance per test;
        /// WriteWorkbook writes it and Dispose deletes it.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "signin-import-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public ImportTests() : base(RunNetworkState.Online)
        {
            // Starts from a local store without the two sample events, so rows left by an earlier
            // run cannot satisfy the asserts.
            Clear();
        }

        public override void Dispose()
        {
            Clear();
            base.Dispose();
            // File.Delete does nothing when the file is missing, so tests that never write a
            // workbook still dispose cleanly.
            File.Delete(_file);
        }

        private static void Clear()
        {
            // Joins are deleted before events, and both ids are cleared every time, whichever one
            // a test used.
            new EventJoinModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal));
            new EventJoinModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", FaceEventId, FilterCompareType.Equal));
            new EventModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", FaceEventId, FilterCompareType.Equal));
            new EventModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal));
        }

        private void WriteWorkbook(params string[][] rows)
        {
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("joins");
            // Row 0 holds the headings; every cell is written as a string, so a mobile such as
            // 13800009215 is stored as text, not as a number.
            for (var r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (var c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            // File.Create overwrites an existing file of that name.
            using (var stream = File.Create(_file)) book.Write(stream);
        }

        [Fact]
        public void ANewEventIsCreatedInTheCloudAndStoredWithItsFieldsAndCategory()
        {
            var events = SignIn.Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<SignIn.Core.Interface.IEventModel>();
            var created = new CLEvent { Title = "New meeting", Address = "Hall A", DateFrom = DateTime.Today, DateTo = DateTime.Today.AddDays(1) };
            // No id is set on the new event; the assert below expects the cloud call to give it
            // one.
            events.AddOrUpdate(created);

            Assert.True(created.EventId > 0);
            var stored = new EventModel().GetModelByBusinessId(created.EventId);
            Assert.Equal("New meeting", stored.Title);
            // Categories and fields were not set on the object passed in, so finding them in the
            // stored copy shows they came back from the cloud.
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
            Assert.Contains("Gate B", File.ReadAllText(Path.Combine(Work, "data.json")));
            Assert.Equal("Gate B", new SpotModel().GetModelByBusinessId(spot.SpotId).Title);
            new SpotModel().DeleteByFilter(FilterCondition.CreateFilterCondition("SpotId", spot.SpotId, FilterCompareType.Equal));
        }

        [Fact]
        public void RenamingTheCurrentDeviceStoresItLocallyAndInTheCloud()
        {
            var old = ApplicationFramework.CurrentDevice;
            // A device that exists only for this test; the finally block deletes its stored row
            // and puts the old device back.
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "T-32", DeviceName = "Old name" };
            try
            {
                using (var main = new FrmMain())
                {
                    ApplicationFramework.CurrentDevice.DeviceName = "Front desk"; // as the device dialog's OK does
                    // The name is changed on the current device object first; RefreshCurrentDevice
                    // then stores it locally and in the cloud.
                    main.RefreshCurrentDevice();
                }
                Assert.Equal("Front desk", new SignInDeviceModel().GetDeviceByCode("T-32").DeviceName);
                Assert.Contains("Front desk", File.ReadAllText(Path.Combine(Work, "data.json")));
            }
            finally
            {
                new SignInDeviceModel().DeleteByFilter(FilterCondition.CreateFilterCondition("DeviceCode", "T-32"));
                ApplicationFramework.CurrentDevice = old;
            }
        }

        [Fact]
        public void TheEventHomeEditsTheEventInTheCloudTheListAndItsTitle()
        {
            // An AppConfig is created only when no earlier code has set one.
            if (ApplicationFramework.App == null) ApplicationFramework.App = new AppConfig();
            var setting = ApplicationFramework.CurrentParameter.SystemSetting;
            var oldPing = setting.PingServerDisabled;
            setting.PingServerDisabled = true; // the save button needs the network: the stand-in is no public host to ping
            // Holds the test until the network monitor reports outside access, which the editor's
            // save depends on.
            WaitFor(() => SignIn.Framework.Monitors.NetworkStatusMonitor.DefaultMonitor.HasExtranet);
            ChangeToSampleEvent();
            try
            {
                using (var main = ShowMain())
                {
                    main.Show(new UcEventHome(EventId));
                    // Buttons are found by their shown text, so changing that text breaks the
                    // lookup.
                    AllControls(main).OfType<Button>().Single(b => b.Text == "编辑会议").PerformClick();
                    var editor = AllControls(main).OfType<UcAddOrUpdateEvent>().Single();
                    var title = editor.Controls.Find("tbEventName", true).Single();
                    WaitFor(() => title.Text == "示例年会"); // the editor loads the event
                    Assert.Contains(AllControls(editor).OfType<Label>(), l => l.Text == "编辑会议");
                    title.Text = "Annual meeting 2026";
                    Click(editor.Controls.Find("btnSave", true).Single());
                    // The save closes the editor and the home reloads its event; waiting for both
                    // keeps the asserts from reading the old title.
                    WaitFor(() => editor.IsDisposed && AllControls(main).OfType<UcEventHome>().Any(h => h.CurrentEntity != null));

                    Assert.Equal("Annual meeting 2026", AllControls(main).OfType<UcEventHome>().Single().CurrentEntity.Title);
                    Assert.Equal("Annual meeting 2026", new EventModel().GetModelByBusinessId(EventId).Title);
                    Assert.Contains("Annual meeting 2026", File.ReadAllText(Path.Combine(Work, "data.json")));
                    main.Close();
                }
            }
            finally
            {
                // The current event and the ping setting are restored even when an assert fails.
                ApplicationFramework.ChangeCurrentEvent(null);
                setting.PingServerDisabled = oldPing;
            }
        }

        [Fact]
        public void OpeningAReceivedMessageMarksItReadInTheCloud()
        {
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "示例年会" });
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-READER" };
            var messages = SignIn.Framework.ServiceVisitors.BusinessInterfaceVisitor.GetInterface<SignIn.Core.Interface.IDeviceMessageModel>();
            // A message from another device addressed to PC-READER, the current device, so it
            // shows on that device's unread page.
            messages.AddOrUpdate(new DeviceMessage { EventId = EventId, MessageContent = "Doors open", EventDeviceCode = "PC-SENDER", SendToUsers = "PC-READER" });
            var unread = messages.GetUnreadDeviceMessagesPage(EventId, "PC-READER", 1, 10);

            using (var detail = new SignIn.Components.UserRegion.Main.FrmDeviceMessageDetail(unread.Data.Single(), true, true))
            {
                detail.Show();
                // Showing the detail form is what marks the message read; the wait ends once the
                // cloud reports no unread message left for PC-READER.
                WaitFor(() => messages.GetUnreadDeviceMessagesPage(EventId, "PC-READER", 1, 10).Total == 0);
            }
        }

        /// <summary>
        /// The sample event (with its fields), downloaded and stored as the event list's refresh does, made the current event.
        /// </summary>
        private static CLEvent ChangeToSampleEvent(long eventId = EventId)
        {
            // Downloads the current user's events, which stores them locally; Single throws when
            // the requested id is not among them.
            var events = BusinessInterfaceVisitor.GetInterface<IEventModel>().RefreshUserAllEvents(ApplicationFramework.CurrentUser.UserId);
            var evt = events.Single(e => e.EventId == eventId);
            ApplicationFramework.ChangeCurrentEvent(evt);
            return evt;
        }

        /// <summary>The V1 import of the workbook up to its field matching step: each title matched to the event's field of that name.</summary>
        private ImportEventJoinV1Presenter MatchTitles(FrmMain main, UcTempImportContainer view, CLEvent evt, Action read)
        {
            main.Controls.Add(view); // the presenter reports progress and errors through the host
            // Reading Handle creates the view's window before the presenter is made and started.
            Assert.NotEqual(IntPtr.Zero, view.Handle);
            var presenter = new ImportEventJoinV1Presenter(view);
            presenter.ReadAndValidateDataCompleted += (s, e) => read();
            presenter.InitView();
            // Set after InitView; with NeedValidMobileAndEmailData on, rows with the mobile 12345
            // are expected to fail validation in the tests below.
            view.CurrentEntity.SourceFileName = _file;
            view.CurrentEntity.NeedValidMobileAndEmailData = true;

            presenter.SelectImportFileCompleted();
            // Two match entries are expected, one for each heading column of the workbook.
            WaitFor(() => view.CurrentEntity.FieldMatchInfos != null && view.CurrentEntity.FieldMatchInfos.Count == 2);
            // Each heading must equal the DisplayName of exactly one field of the event; Single
            // throws when none or two match.
            foreach (var info in view.CurrentEntity.FieldMatchInfos) info.MatchedField = evt.Fields.Single(f => f.DisplayName == info.ColTitle);
            return presenter;
        }

        [Fact]
        public void ThreeJoinsWithOneBadMobileImportTwo()
        {
            var evt = ChangeToSampleEvent();
            // Three rows under the two headings; 12345 is the only mobile that is not a valid
            // number.
            WriteWorkbook(new[] { "姓名", "手机" }, new[] { "孙七", "13800009215" }, new[] { "周八", "12345" }, new[] { "吴九", "13800009216" });

            using (var main = new FrmMain())
            using (var view = new UcTempImportContainer())
            {
                var read = false;
                var presenter = MatchTitles(main, view, evt, () => read = true);
                // mobile tells existing joins
                view.CurrentEntity.PrimaryKeyFields = evt.Fields.Where(f => f.FieldName == "Mobile").ToList();
                presenter.ReadAndValidateData();
                WaitFor(() => read);

                // All three rows are read; validation then splits them into two importable joins
                // and one failed join.
                Assert.Equal(3, view.CurrentEntity.ImportAllJoins.Count);
                // CanImportJoins is keyed by join, so the names are sorted before they are
                // compared.
                Assert.Equal(new[] { "吴九", "孙七" }, view.CurrentEntity.CanImportJoins.Keys.Select(j => j.RealName).OrderBy(n => n).ToArray());
                Assert.Equal("周八", view.CurrentEntity.FailedJoins.Single().RealName);

                // the final step: the two good rows are uploaded, and the event's list comes back with them beside the
                // four sample joins
                var imported = false;
                presenter.ImportSuccessed += (s, e) => imported = true;
                // ImportSuccessed sets the flag the wait below polls; DoImport uploads the rows
                // and downloads the event's list again.
                presenter.DoImport();
                WaitFor(() => imported);
                var names = new EventJoinModel().GetEventAllJoins(EventId).Select(j => j.RealName).ToList();
                Assert.Equal(6, names.Count);
                Assert.Contains("孙七", names);
                Assert.Contains("吴九", names);
                // The failed row must not have been uploaded at all.
                Assert.DoesNotContain("周八", names);
                var end = DateTime.Now.AddSeconds(1); // the worker hides the host's waiting layer last
                while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            }
        }

        [Fact]
        public void OfTwoRowsOfOneNameTheRowWithAGoodMobileIsImported()
        {
            var evt = ChangeToSampleEvent();
            // Both rows carry the name 周八; the first one has the invalid mobile 12345.
            WriteWorkbook(new[] { "姓名", "手机" }, new[] { "周八", "12345" }, new[] { "周八", "13800009217" });

            using (var main = new FrmMain())
            using (var view = new UcTempImportContainer())
            {
                var read = false;
                var presenter = MatchTitles(main, view, evt, () => read = true);
                // the name tells existing joins, and the mobile must be unique
                view.CurrentEntity.PrimaryKeyFields = evt.Fields.Where(f => f.FieldName == "RealName").ToList();
                view.CurrentEntity.EnableUniqueKeyValidate = true;
                view.CurrentEntity.UniqueKeyFields = evt.Fields.Where(f => f.FieldName == "Mobile").ToList();
                presenter.ReadAndValidateData();
                WaitFor(() => read);

                // With the name as key the two rows are one join, and the row kept is the one
                // whose mobile passes the check.
                Assert.Equal("13800009217", view.CurrentEntity.CanImportJoins.Keys.Single().Mobile);
                var end = DateTime.Now.AddSeconds(1); // the worker hides the host's waiting layer last
                while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            }
        }

        [Fact]
        public void HeadingsMatchedInTheDialogAreImportedAndTheListShowsThemAtOnce()
        {
            ChangeToSampleEvent();
            // The English headings match no field's display name, so the importer asks for each
            // one's field in FrmMatchField.
            WriteWorkbook(new[] { "Name", "Phone" }, new[] { "孙七", "13800009215" });
            var fieldOf = new Dictionary<string, string> { { "Name", "RealName" }, { "Phone", "Mobile" } };
            using (var main = ShowMain())
            using (var answer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The user picks the field for each heading in FrmMatchField.
                answer.Tick += (s, e) =>
                {
                    // A WinForms timer ticks on the UI thread, so it reaches the dialog while the
                    // test waits; ticks with no dialog open return at once.
                    var dialog = Application.OpenForms.OfType<FrmMatchField>().FirstOrDefault();
                    if (dialog == null) return;
                    ((CanSelectedExButton)dialog.Controls.Find("btnField" + fieldOf[dialog.Controls.Find("lblSourceTitle", true).Single().Text], true).Single()).Selected = true;
                    // Before this click the field button has been selected: the dialog's label
                    // gives the heading and fieldOf its field, so Phone picks btnFieldMobile.
                    Click(dialog.Controls.Find("btnEnter", true).Single());
                };
                answer.Start();
                var list = new UcJoinList(EventId);
                main.Show(list);
                WaitFor(() => list.Entites != null);
                // FromControl ties the importer to the list, which is expected to show the new
                // join as soon as the import ends.
                var importer = new UcEventJoinImporter { FromControl = list };
                main.Show(importer);
                WaitFor(() => importer.CurrentEntity != null);
                importer.CurrentEntity.SourceFileName = _file;

                importer.SelectImportFileCompleted();

                WaitFor(() => importer.CurrentStep == 3 && list.Total == 5); // the result step; the list beneath shows the four sample joins and the new one
                // The stored mobile came from the Phone column, matched to Mobile in the dialog.
                Assert.Equal("13800009215", new EventJoinModel().GetEventAllJoins(EventId).Single(j => j.RealName == "孙七").Mobile);
            }
        }

        [Fact]
        public void APhotoSetInTheJoinEditorIsStoredLocallyUploadedAndShownOnReopening()
        {
            // the sample's face event has the photo field; its join 孙伟
            ChangeToSampleEvent(FaceEventId);
            // Downloads join 40005 of the face event and takes its uuid, the key the editor opens
            // by.
            var uuid = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().RefreshEventJoinsByIds(FaceEventId, new[] { "40005" }).Single().uuid;
            var photo = Path.ChangeExtension(_file, ".png");
            using (var image = new Bitmap(40, 40)) image.Save(photo, ImageFormat.Png);
            ApplicationFramework.CurrentEvent.SaveFileToImageCatalog(photo, "p40005.png"); // as the editor's 上传头像 keeps a chosen file
            var images = EventImageVisitorFactory.GetEventImageVisitor(FaceEventId);
            try
            {
                using (var main = ShowMain())
                {
                    var editor = new UcAddOrUpdateEventJoin(uuid);
                    main.Show(editor);
                    Application.DoEvents();
                    ((ImageUpload)editor.Controls.Find("EventUserJoinImage", true).Single()).FilePath = "p40005.png";
                    // The image box was pointed at p40005.png, the name the photo was kept under
                    // in the event's catalog, just before this save.
                    Click(editor.Controls.Find("btnSave", true).Single());
                    // Saving uploads the photo, and the stored image path changes to one under
                    // /Uploads/; a missing join or image counts as an empty path while waiting.
                    WaitFor(() => (new EventJoinModel().GetEventJoinByUuid(uuid, false)?.EventUserJoinImage ?? "").StartsWith("/Uploads/"));

                    var stored = new EventJoinModel().GetEventJoinByUuid(uuid, false).EventUserJoinImage;
                    Assert.True(images.Exist(EventImageType.Attachment, stored));
                    Assert.True(File.Exists(Path.Combine(Server.Store.FilesDir, stored.Substring("/Uploads/".Length)))); // in the cloud
                    ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Auto); // as the program starts: the editor reopens the local copy
                    var reopened = new UcAddOrUpdateEventJoin(uuid);
                    main.Show(reopened);
                    WaitFor(() => reopened.Controls.Find("EventUserJoinImage", true).Any());
                    // The reopened editor shows the uploaded path, read from the local copy.
                    Assert.Equal(stored, ((ImageUpload)reopened.Controls.Find("EventUserJoinImage", true).Single()).FilePath);
                }
            }
            finally
            {
                // Deletes the face event's local image folder and the temporary png; base.Dispose
                // later restores the network state changed above.
                Directory.Delete(images.BasePath, true);
                File.Delete(photo);
            }
        }
    }
}
