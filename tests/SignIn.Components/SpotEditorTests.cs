/*
 * Tests of the spot editor and the spot dialogs for event 9123 in the local store. Tests on a
 * stored spot open UcAddOrUpdateSpot through InEditor, which makes the event current, hosts the
 * editor in the main window, runs the messages and then calls the check. Dialog tests show
 * FrmConfigSpotSignInMessage or FrmSpotUserListConditionBuilder alone, set controls found by name
 * and press their buttons. Assertions read the editor's panels and labels, the dialog's result, or
 * stored rows through SpotModel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.V6.Spot;
using SignIn.Components.V6.Spot.SubEditor;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using Xunit;

namespace SignIn.Tests.Components
{
    /// <summary>
    /// The spot editor opens a stored check-in spot with the sub-editors its type needs, showing the spot's values.
    /// </summary>
    public class SpotEditorTests : OfflineEventTest
    {
        /// <summary>
        /// The base clears rows by EventId; SpotId is the spot every test here stores or edits.
        /// </summary>
        private const long EventId = 9123, SpotId = 91231;

        public SpotEditorTests() : base(EventId) { }

        [Fact]
        public void CheckInSpotOpensWithItsSixSubEditors()
        {
            // A SignIn-type spot, which the editor opens with six sub-editors.
            new SpotModel().AddOrUpdate(new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Hall C", SpotType = HYEnum.ScanSpotType.SignIn });
            InEditor(editor =>
            {
                Assert.Equal("Hall C", editor.EditSpot.Title);
                Assert.Equal(6, editor.MenuListBox.Items.Count);
                // The base info sub-editor shows the stored title in one of its text boxes.
                var baseInfo = editor.EditorContainerPanel.Controls.OfType<SUcSpotBaseInfo>().Single();
                Assert.Contains(AllControls(baseInfo).OfType<TextBox>(), t => t.Text == "Hall C");
                Assert.Single(editor.EditorContainerPanel.Controls.OfType<SUcSpotTips>());
            });
        }

        /// <summary>Saving the spot in use (排除个别来宾) makes the saved copy the active spot: the next check-in refuses the excluded join.</summary>
        [Fact]
        public void SavingTheActiveSpotAppliesItsNewRuleAtCheckIn()
        {
            new SpotModel().AddOrUpdate(new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Hall C", Password = "1", SpotType = HYEnum.ScanSpotType.SignIn });
            // JoinId 1 with code 100004 is the join the saved rule will exclude.
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 1, SignInCode = "100004" });
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-TEST" };
            InEditor(editor =>
            {
                // The active spot is a separate copy read from the store, not the editor's
                // EditSpot, so only the save can make it carry the new rule.
                ApplicationFramework.ChangeActivedSpot(new SpotModel().GetModelByBusinessId(SpotId));
                ((RadioButton)editor.Controls.Find("rbNotAllow", true).Single()).Checked = true;
                // JoinId 1 is put straight into the edited spot's list, together with the exclude
                // option ticked above.
                editor.EditSpot.UsersList = new System.Collections.Generic.List<long> { 1 };
                Click(AllControls(editor).OfType<Button>().Single(b => b.Text == "保存"));
                // The save closes the editor, so its disposal marks that the save has finished.
                WaitFor(() => editor.IsDisposed);
            });
            // The check-in result is taken straight from SpotModel for the stored spot and code
            // 100004.
            Assert.False(new SpotModel().GetSignInResult(EventId, SpotId, "100004", "", 0).CanScan);
        }

        /// <summary>Ticking the not-paid and own message boxes of a spot's check-in messages, then Cancel, leaves the spot as it was.</summary>
        [Fact]
        public void CancelledCheckInMessageSettingsLeaveTheSpotAsItWas()
        {
            // The spot is not stored; the dialog works on this object, so the assertions read it
            // directly.
            var spot = new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Hall C" };
            using (var dialog = new SignIn.Components.UserRegion.SpotManage.FrmConfigSpotSignInMessage(spot, new CLEventUserJoinField[0]))
            {
                dialog.Show();
                ((CheckBox)dialog.Controls.Find("cbShowNotPayMessage", true).Single()).Checked = true;
                ((CheckBox)dialog.Controls.Find("cbShowUserDefineMessage", true).Single()).Checked = true;
                // Cancel after ticking both boxes must leave both flags false on the spot.
                Click(dialog.Controls.Find("btnCancel", true).Single());
            }
            Assert.False(spot.ShowNotPayMessage);
            Assert.False(spot.ShowUseDefineMessage);
        }

        /// <summary>Opens the stored spot in the editor, in the main window (its save shows the waiting layer), with the test event current.</summary>
        private static void InEditor(Action<UcAddOrUpdateSpot> check)
        {
            // The editor reads the current event, so it is set before the editor is built.
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "Test event" });
            if (ApplicationFramework.App == null) ApplicationFramework.App = new AppConfig();
            // Both the main window and the editor are disposed once the check returns.
            using (var main = ShowMain())
            using (var editor = new UcAddOrUpdateSpot(SpotId))
            {
                main.Show(editor);
                // Runs the pending messages so the editor's panels are filled before the check
                // reads them.
                Application.DoEvents();
                check(editor);
            }
        }

        /// <summary>A row as a pick in the field list leaves it (the shown name) is stored by its field name and shown again.</summary>
        [Fact]
        public void ConditionBuilderStoresTheFieldNameAndShowsItAgain()
        {
            var fields = new[] { new CLEventUserJoinField { FieldName = "RealName", DisplayName = "姓名" }, new CLEventUserJoinField { FieldName = "SignInCode", DisplayName = "签到码" } };
            FilterCondition stored;
            using (var builder = new SignIn.Components.UserRegion.SpotManage.FrmSpotUserListConditionBuilder(fields, null))
            {
                builder.Show();
                var grid = builder.Controls.OfType<DataGridView>().Single();
                // The row holds the shown name, the compare type's name and the value, as picks in
                // the grid leave them.
                grid.Rows.Add("签到码", FilterCompareType.Equal.ToString(), "100001");
                // AcceptButton is the dialog's accept button, so PerformClick stores the condition
                // built from the grid.
                builder.AcceptButton.PerformClick();
                stored = builder.CurrentFilterCondition;
            }
            // The stored condition names the field by FieldName, not by its shown name.
            Assert.Equal("SignInCode", stored.SubFilterConditions.Single().KeyName);

            using (var builder = new SignIn.Components.UserRegion.SpotManage.FrmSpotUserListConditionBuilder(fields, stored))
            {
                builder.Show();
                // Reopened with the stored condition, the first cell shows the shown name again.
                Assert.Equal("签到码", builder.Controls.OfType<DataGridView>().Single().Rows[0].Cells[0].Value);
            }
        }

        /// <summary>符合条件的来宾 counts the event's joins that match the spot's condition; an empty condition counts without failing.</summary>
        [Fact]
        public void ConditionSpotCountsTheJoinsThatMatch()
        {
            // The condition matches only SignInCode 100001, so of the two joins stored below only
            // JoinId 1 matches.
            var spot = new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Hall C", SpotType = HYEnum.ScanSpotType.SignIn, UsersType = HYEnum.SpotUsersType.Condition,
                Condition = new FilterCondition { LogicType = FilterLogicType.And } };
            spot.Condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SignInCode", "100001", FilterCompareType.Equal, FilterLogicType.And));
            new SpotModel().AddOrUpdate(spot);
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 1, SignInCode = "100001" });
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 2, SignInCode = "100003" });
            InEditor(editor =>
            {
                var joins = editor.EditorContainerPanel.Controls.OfType<SUcSpotJoins>().Single();
                // The joins sub-editor's label gives a count of 1 for the matching join.
                Assert.Contains(AllControls(joins).OfType<Label>(), l => l.Text == "已选择1人");
                // An And condition with no sub-conditions counts both stored joins.
                Assert.Equal(2, editor.SpotPresenter.GetEventJoinCountByFilterCondition(new FilterCondition { LogicType = FilterLogicType.And }));
            });
        }

    }
}
