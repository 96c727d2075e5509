/*
 * Exercises the join list's batch photo import, QR code export and quick badge print on a local
 * event that the base class clears before and after each test. The constructor makes an event with
 * a name field and a code field current and stores three joins, one of which already has a photo.
 * Most tests then host a view in a main window, force its handle, start an operation and pump
 * messages through WaitFor until the expected result shows. Files go to a temp folder of each test
 * instance that Dispose deletes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components;
using SignIn.Components.UserRegion.JoinListRegion;
using SignIn.Components.UserRegion.JoinListRegion.ExportOrPrintQrCode;
using SignIn.Components.V6.JoinPhoto;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Presenters.Print;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// Batch photo import, QR code export and quick badge print from the join list, offline on local data (needs a display:
    /// xvfb; the print a default printer).
    /// </summary>
    public class JoinPhotoAndQrCodeTests : OfflineEventTest
    {
        private const long EventId = 9315;
        /// <summary>
        /// A fresh folder per test instance, so files left by one test never count in another
        /// test's file-count waits.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "signin-15a-" + Guid.NewGuid().ToString("N"));
        private readonly CLEvent _event = new CLEvent { EventId = EventId, Title = "Photo event" };

        public JoinPhotoAndQrCodeTests() : base(EventId)
        {
            // Field order matters: the QR export names its files by Fields[0], the real-name
            // field, while the photo test picks the code field by its name.
            _event.Fields.Add(new CLEventUserJoinField { FieldName = "RealName", DisplayName = "姓名", SortId = 1 });
            _event.Fields.Add(new CLEventUserJoinField { FieldName = "SignInCode", DisplayName = "签到码", SortId = 2 });
            ApplicationFramework.ChangeCurrentEvent(_event);
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "张三", SignInCode = "100001", uuid = "p-1", IsPaid = true });
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "李四", SignInCode = "100002", uuid = "p-2", IsPaid = true });
            // This join already has a photo, so with replacing turned off its matching file must
            // be refused.
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "王五", SignInCode = "100003", uuid = "p-3", EventUserJoinImage = "old.jpg" });
            Directory.CreateDirectory(_dir);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Recursive delete, since the tests leave images and a text file in the folder.
            Directory.Delete(_dir, true);
        }

        private static FilterCondition OfEvent()
        {
            return FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
        }

        private void WritePhoto(string name, ImageFormat format)
        {
            // A blank 40 by 40 image is saved in the given format, so the file holds real image
            // data of that type.
            using (var image = new Bitmap(40, 40)) image.Save(Path.Combine(_dir, name), format);
        }

        [Fact]
        public void PhotosNamedBySignInCodeMatchTheirJoinsAndTheRestAreRefused()
        {
            WritePhoto("100001.jpg", ImageFormat.Jpeg);
            WritePhoto("100002.png", ImageFormat.Png);
            WritePhoto("100003.jpg", ImageFormat.Jpeg); // 王五 has a photo and it is not replaced
            WritePhoto("999999.jpg", ImageFormat.Jpeg); // no such join
            File.WriteAllText(Path.Combine(_dir, "readme.txt"), "not a photo");

            using (var main = new FrmMain())
            using (var view = new UcImportJoinPhotoContainer())
            {
                main.Controls.Add(view);
                // Reading Handle creates the window handle, so the view has one to post its
                // background work's results back to the UI thread.
                Assert.NotEqual(IntPtr.Zero, view.Handle);
                view.Presenter.InitView();
                view.ToStep(1);
                view.CurrentEntity.SourcePath = _dir;
                view.CurrentEntity.NameField = _event.Fields.Single(f => f.FieldName == "SignInCode");
                // Worked case with replacing off and files matched by code: 100001 and 100002
                // match their joins, 100003 meets a join that already has a photo, 999999 meets no
                // join and the text file is no image.
                view.CurrentEntity.IsReplaceOldPhoto = false;

                view.DoMatchJoinPhoto();
                // The match runs in the background and the view moves to step 2 when it ends, so
                // messages are pumped until then.
                WaitFor(() => view.CurrentStep == 2);

                var matched = view.CurrentEntity.GetNeedUploadFiles().ToDictionary(t => t.Key.Name, t => t.Value.RealName);
                Assert.Equal(new[] { "100001.jpg", "100002.png" }, matched.Keys.OrderBy(n => n).ToArray());
                Assert.Equal("张三", matched["100001.jpg"]);
                Assert.Equal("李四", matched["100002.png"]);
                Assert.Equal(new[] { "100003.jpg", "999999.jpg", "readme.txt" }, view.CurrentEntity.VerifyFailedFiles.Keys.Select(f => f.Name).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void AFailedUploadCountsAsDoneAndIsReportedAsFailed()
        {
            // a failed upload gets no callback: the import step must still reach its end and list the file
            var join = new CLEventUserJoin { EventId = EventId, RealName = "张三", uuid = "p-1" };
            // The file need not exist on disk; the log only keys on the FileInfo.
            var file = new FileInfo(Path.Combine(_dir, "100001.jpg"));
            var log = new BatchMatchJoinPhotoLog();
            log.MatchSuccessedFiles.Add(file, join);
            // The task failed and gets no completion callback, yet CompletedTaskCount must still
            // reach 1, the one file needing upload, and the file must be listed as failed.
            log.UploadTasks.Add(new UploadTask(EventId, file.FullName) { Status = TaskStatus.Failed, Tag = join });

            Assert.Equal(log.GetNeedUploadFiles().Count, log.CompletedTaskCount);
            Assert.Contains(file, log.GetImportFailedFiles().Keys);
        }

        [Fact]
        public void QrCodesOfTheListsJoinsAreExportedNamedByTheChosenField()
        {
            using (var main = new FrmMain())
            using (var view = new UcExportOrPrintQrCodeContainer(OfEvent()))
            {
                main.Controls.Add(view);
                Assert.NotEqual(IntPtr.Zero, view.Handle);
                view.ChangeToRegister(false);
                // Fields[0] is the real-name field, so each file is named after a join's real
                // name; the export takes the joins the event filter selects, the three stored by
                // the constructor.
                view.Style = new QrCodeStyle { IsRegistered = true, IsOnlyUseSignIn = true, FileNameFristField = _event.Fields[0] };
                view.ExportDirPath = _dir;
                view.ExportToDir();
                // The export runs in the background, so the test waits on the file count instead
                // of a fixed delay.
                WaitFor(() => Directory.GetFiles(_dir).Length == 3);

                // Extensions are dropped and both sides sorted, so only the set of names is
                // compared.
                Assert.Equal(new[] { "张三", "李四", "王五" }.OrderBy(n => n), Directory.GetFiles(_dir).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));
            }
        }

        [Fact]
        public void AnonymousQrCodesGetDistinctSevenDigitCodes()
        {
            using (var main = new FrmMain())
            using (var view = new UcExportOrPrintQrCodeContainer(OfEvent()))
            {
                main.Controls.Add(view);
                Assert.NotEqual(IntPtr.Zero, view.Handle);
                view.ChangeToNotRegister(false);
                view.Style = new QrCodeStyle { IsOnlyUseSignIn = true };
                // Not-registered mode makes five codes tied to no join, and each file is named by
                // its code.
                view.Count = 5;
                view.ExportDirPath = _dir;
                view.ExportToDir();
                WaitFor(() => Directory.GetFiles(_dir).Length == 5);

                var codes = Directory.GetFiles(_dir).Select(Path.GetFileNameWithoutExtension).ToList();
                // Seven digits with a non-zero first digit, and the distinct count shows that none
                // of the five repeats.
                Assert.All(codes, c => Assert.Matches("^[1-9][0-9]{6}$", c));
                Assert.Equal(5, codes.Distinct().Count());
            }
        }

        [Fact]
        public void QuickPrintOfTwoJoinsPrintsAndLogsBoth()
        {
            // Puts a badge design into the design cache and signs in a user, both read by the
            // print and its logs.
            var design = ArrangeBadgeDesign(EventId);
            using (var main = new FrmMain())
            using (var list = new UcJoinList(EventId))
            {
                main.Controls.Add(list);
                Assert.NotEqual(IntPtr.Zero, list.Handle);
                var printed = 0; // the queue tells of each join's end after its log and saves
                // Interlocked keeps the count exact should the handler run on another thread.
                list.RegisteHandler<OnPrintEventJoinCompletedEventArgs>(DispatcherKeys.PrintSingleEventJoinCompleted, (s, e) => Interlocked.Increment(ref printed));
                // Both joins are read back by uuid from local storage, so the print works on the
                // stored rows.
                list.Presenter.QuickPrintCard(design, new[] { "p-1", "p-2" }.Select(u => new EventJoinModel().GetEventJoinByUuid(u, true)).ToList());
                WaitFor(() => printed == 2);
                // Only quick-print logs count; ordering by n == second name puts false before
                // true, so the expected order is the first join, then the second.
                Assert.Equal(new[] { "张三", "李四" }, PrintLogs(EventId).Where(l => l.PrintOperationType == PrintTypes.QuickPrint).Select(l => l.JoinName).OrderBy(n => n == "李四"));
            }
        }
    }
}
