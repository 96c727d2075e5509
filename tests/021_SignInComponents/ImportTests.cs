using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components;
using SignIn.Components.UserRegion.ImportJoinRegion.v1;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// Attendee import (v1 wizard): an Excel file of three joins, one with a bad mobile number, read, checked and
    /// checked through ImportEventJoinV1Presenter on the wizard's view (needs a display: xvfb).
    /// </summary>
    public class ImportTests : IDisposable
    {
        private const long EventId = 9215;
        private readonly string _file = Path.Combine(Path.GetTempPath(), "signin-import-" + Guid.NewGuid().ToString("N") + ".xlsx");
        private readonly RunNetworkState _oldState;
        private readonly OnlineUserInfo _oldUser = ApplicationFramework.CurrentUser;

        public ImportTests()
        {
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            _oldState = ApplicationFramework.CurrentParameter.NetworkState;
            ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Offline);
            ApplicationFramework.CurrentUser = new OnlineUserInfo(new CLUser { UserId = 9215 }, "importer", "pwd");
            Clear();
        }

        public void Dispose()
        {
            Clear();
            ApplicationFramework.CurrentParameter.ChangeNetworkState(_oldState);
            ApplicationFramework.CurrentUser = _oldUser;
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

        private static void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        [Fact]
        public void ThreeJoinsWithOneBadMobileImportTwo()
        {
            var evt = new CLEvent { EventId = EventId, Title = "Import event" };
            evt.Fields.Add(new CLEventUserJoinField { FieldName = "RealName", DisplayName = "姓名", SortId = 1 });
            evt.Fields.Add(new CLEventUserJoinField { FieldName = "Mobile", DisplayName = "手机", SortId = 2 });
            ApplicationFramework.ChangeCurrentEvent(evt);
            WriteWorkbook(new[] { "姓名", "手机" }, new[] { "张三", "13800000001" }, new[] { "李四", "12345" }, new[] { "王五", "13800000003" });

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
                Assert.Equal(new[] { "张三", "王五" }, view.CurrentEntity.CanImportJoins.Keys.Select(j => j.RealName).OrderBy(n => n).ToArray());
                Assert.Equal("李四", view.CurrentEntity.FailedJoins.Single().RealName);
                var end = DateTime.Now.AddSeconds(1); // the worker hides the host's waiting layer last
                while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            }
        }
    }
}
