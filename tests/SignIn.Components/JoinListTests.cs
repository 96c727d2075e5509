/*
 * Drives the join list screen of a local event inside the main window: search by name, the
 * not-sent ticket option, the join editor's layout, column settings and export. The constructor
 * gives the event two fields, makes it current, signs in user 93 and adds three joins. Dispose
 * removes the event's saved column config and restores the user before the base cleanup. Buttons
 * are found by their text, and each test waits on the list's total because the list loads after it
 * is shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion.JoinListRegion;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// The join list's search (UcSearchConditionBuilder) and column settings (SUcConfigTableShowColumns), offline on a local
    /// event in the main window (needs a display: xvfb).
    /// </summary>
    public class JoinListTests : OfflineEventTest
    {
        private const long EventId = 9301;
        /// <summary>
        /// Captured by the field initializer before the constructor replaces the current user, so
        /// Dispose can restore it.
        /// </summary>
        private readonly OnlineUserInfo _oldUser = ApplicationFramework.CurrentUser;
        private readonly CLEvent _event = new CLEvent { EventId = EventId, Title = "List event" };

        public JoinListTests() : base(EventId)
        {
            _event.Fields.Add(new CLEventUserJoinField { FieldName = "RealName", DisplayName = "姓名", SortId = 1 });
            _event.Fields.Add(new CLEventUserJoinField { FieldName = "Mobile", DisplayName = "手机", SortId = 2 });
            ApplicationFramework.ChangeCurrentEvent(_event);
            // User id 93 is also the key the column test uses to read the locally saved columns.
            ApplicationFramework.CurrentUser = new OnlineUserInfo(new CLUser { UserId = 93 }, "u", "p");
            foreach (var name in new[] { "张三", "李四", "王五" }) new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = name, uuid = "l-" + name });
        }

        public override void Dispose()
        {
            // Saved column settings are stored with the event id as BusinessId. They are removed
            // so the next test starts with default columns.
            new EventJoinListTableColumnsModel().DeleteByFilter(FilterCondition.CreateFilterCondition("BusinessId", EventId, FilterCompareType.Equal));
            ApplicationFramework.CurrentUser = _oldUser;
            base.Dispose();
        }

        private static Control Find(Control root, string text)
        {
            // Depth-first search through every child control for the first Button whose Text
            // matches; it returns null when there is none.
            return root.Controls.Cast<Control>().Select(c => c is Button && c.Text == text ? c : Find(c, text)).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void ASearchByNameNarrowsTheList()
        {
            using (var main = ShowMain())
            {
                var list = new UcJoinList(EventId);
                main.Show(list);
                WaitFor(() => list.Total == 3);

                Click(Find(list, "搜索"));
                var builder = main.Controls.Find("UcSearchConditionBuilder", true).Single();
                var item = builder.Controls.Find("panelContainer", true).Single().Controls.OfType<UcSearchConditionItem>().Single();
                // The builder opens with a single condition row. Setting its key and value and
                // then saving should cut the list from three joins to one.
                item.Key = "RealName";
                item.Value = "李四";
                Click(builder.Controls.Find("btnSave", true).Single());

                WaitFor(() => list.Total == 1);
                Assert.Equal("李四", list.Entites.Single().RealName);
            }
        }

        /// <summary>The ticket option 未发送 lists the joins no code was sent to.</summary>
        [Fact]
        public void TheNotSentOptionListsTheJoinsNoCodeWasSentTo()
        {
            // A fourth join with SendCodeTimes of 1 is the one the not-sent option must leave out.
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, RealName = "赵六", uuid = "l-赵六", SendCodeTimes = 1 });
            using (var main = ShowMain())
            {
                var list = new UcJoinList(EventId);
                main.Show(list);
                WaitFor(() => list.Total == 4);

                Click(Find(list, "搜索"));
                var builder = main.Controls.Find("UcSearchConditionBuilder", true).Single();
                ((RadioButton)builder.Controls.Find("rbNotSend", true).Single()).Checked = true;
                Click(builder.Controls.Find("btnSave", true).Single());

                // Waits for the total to change, then compares the names sorted, since the test
                // does not fix the list order.
                WaitFor(() => list.Total != 4);
                Assert.Equal(new[] { "张三", "李四", "王五" }.OrderBy(n => n), list.Entites.Select(j => j.RealName).OrderBy(n => n)); // not 赵六, who was sent one
            }
        }

        [Fact]
        public void TheJoinEditorsRightHandInputIsAsWideAsTheLeft()
        {
            // A join category with both fields and one ticket gives the add dialog fields to lay
            // out. The test then compares the widths of the two fields' inner panels.
            _event.JoinCates.Add(new HYJoinCate { CateId = 1, Name = "来宾", JoinFields = _event.Fields.ToList(), Tickets = { new HYTicket { TicketId = 1 } } });
            using (var main = ShowMain())
            {
                var list = new UcJoinList(EventId);
                main.Show(list);
                WaitFor(() => list.Total == 3);

                Click(Find(list, "添加"));
                WaitFor(() => main.Controls.Find("innerPanel_Mobile", true).Any());
                Application.DoEvents();
                Assert.Equal(main.Controls.Find("innerPanel_RealName", true).Single().Width, main.Controls.Find("innerPanel_Mobile", true).Single().Width); // 姓名 left, 手机 right
            }
        }

        [Fact]
        public void SavedColumnsAreTheFieldsTheListShowsAndExports()
        {
            using (var main = ShowMain())
            {
                var list = new UcJoinList(EventId);
                main.Show(list);
                WaitFor(() => list.Total == 3);

                Click(Find(list, "列设置"));
                var shown = (DataGridView)main.Controls.Find("tableShowFields", true).Single();
                shown.ClearSelection();
                // Row 1 of the shown-fields grid is Mobile. Hiding it and saving should drop
                // Mobile from the list's current fields, from the grid headers and from the config
                // kept for user 93.
                shown.Rows[1].Selected = true; // 手机
                Click(main.Controls.Find("btnHideSelected", true).Single());
                Click(Find(main, "保存"));

                // Saving sets the event's ViewConfig. The test waits for it before comparing with
                // the event's own fields minus Mobile.
                WaitFor(() => _event.ViewConfig != null);
                var expected = _event.GetCurrentFields(0, true).Select(f => f.FieldName).Where(n => n != "Mobile").ToArray();
                Assert.Equal(expected, list.GetCurrentFields().Select(f => f.FieldName).ToArray());
                Assert.DoesNotContain("手机", list.Controls.OfType<DataGridView>().Single().Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(expected.Length, new EventJoinListTableColumnsModel().GetUserEventConfigInfo(EventId, 93).TableFields.Count); // kept locally
            }
        }

        /// <summary>导出 writes every join of the list, though the grid has a row selected after binding.</summary>
        [Fact]
        public void ExportWritesEveryJoinOfTheList()
        {
            var file = Path.Combine(Path.GetTempPath(), "joins-" + Guid.NewGuid().ToString("N") + ".xls");
            using (var main = ShowMain())
            {
                var list = new UcJoinList(EventId);
                main.Show(list);
                WaitFor(() => list.Total == 3);
                // After binding, the grid has one join selected, yet the export must still write
                // all three.
                Assert.Single(list.SelectedJoins);
                // The export ends by showing a message box, so it runs through WaitForMessageBox.
                WaitForMessageBox(() => list.Export(file)); // 导出成功！
            }
            using (var stream = File.OpenRead(file))
            {
                // LastRowNum is zero-based, so 3 means four rows: the heading and three joins.
                Assert.Equal(3, new HSSFWorkbook(stream).GetSheetAt(0).LastRowNum); // a heading row and three joins
            }
            File.Delete(file);
        }
    }
}
