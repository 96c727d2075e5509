/*
 * Creates or edits a custom spot group with a name box and a checked list of the event's spots,
 * prefilled from the group being edited. Save first checks the name against the other custom
 * groups. It then copies the name and checked spot ids into CurrentEntity and calls Save on
 * AddOrUpdateSpotGroupPresenter. The dialog closes with OK only when SaveSuccessed is called back.
 */
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SpotGroup
{
    /// <summary>
    /// 新增或修改自定义签到点分组：分组名称与所含签到点；保存成功后返回 OK
    /// </summary>
    public class FrmAddOrUpdateSpotGroup : FrmAddOrUpdateBase<CLSpotGroup>, IAddOrUpdateSpotGroupView
    {
        private readonly AddOrUpdateSpotGroupPresenter _presenter;
        private readonly TextBox tbName;
        private readonly CheckedListBox clbSpots;

        /// <param name="spots">本会议的签到点</param>
        /// <param name="customeGroups">已有的自定义分组（名称不可重复）</param>
        /// <param name="spotType">分组的签到点类型</param>
        /// <param name="group">要修改的分组，null 为新增</param>
        public FrmAddOrUpdateSpotGroup(List<CLSpot> spots, List<CLSpotGroup> customeGroups, HYEnum.ScanSpotType spotType, CLSpotGroup group)
        {
            Text = SR.GetResource(group == null ? "新增分组" : "编辑分组");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 400);
            tbName = new TextBox { Location = new Point(90, 12), Width = 278, Text = group == null ? "" : group.Name };
            clbSpots = new CheckedListBox { Location = new Point(12, 46), Size = new Size(356, 300), CheckOnClick = true, DisplayMember = "Title" };
            foreach (var spot in spots ?? new List<CLSpot>())
            {
                // A spot starts checked when its id is in the edited group's SpotIdList; for a new
                // group, or one with no list, nothing is checked.
                clbSpots.Items.Add(spot, group != null && group.SpotIdList != null && group.SpotIdList.Contains(spot.SpotId));
            }
            var btnOk = new Button { Text = SR.GetResource("保存"), Location = new Point(170, 358), Size = new Size(95, 30) };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel, Location = new Point(273, 358), Size = new Size(95, 30) };
            Controls.AddRange(new Control[] { new Label { Text = SR.GetResource("分组名称："), Location = new Point(12, 15), AutoSize = true }, tbName, clbSpots, btnOk, btnCancel });
            CancelButton = btnCancel;

            // A new group belongs to the current event, or event id 0 when none is open, with the
            // given spot type and the custom group type.
            CurrentEntity = group ?? new CLSpotGroup { EventId = ApplicationFramework.CurrentEvent != null ? ApplicationFramework.CurrentEvent.EventId : 0, SpotType = spotType, GroupType = SpotGroupType.Custome };
            _presenter = new AddOrUpdateSpotGroupPresenter(this);
            // Save carries no DialogResult, so a refused name keeps the dialog open.
            btnOk.Click += (s, e) =>
            {
                var name = tbName.Text.Trim();
                // The edited group is excluded both by reference and by GroupId. For example, when
                // editing group 5 named A alongside group 7 named B, renaming to B is refused
                // while keeping A passes.
                if (customeGroups != null && customeGroups.Any(g => g != group && g.Name == name && (group == null || g.GroupId != group.GroupId)))
                {
                    ShowWarning(SR.GetResource("分组名称已存在！"));
                    return;
                }
                CurrentEntity.Name = name;
                // Ids follow the order of the checked items, which is the order of the given
                // spots.
                CurrentEntity.SpotIdList = clbSpots.CheckedItems.Cast<CLSpot>().Select(t => t.SpotId).ToList();
                _presenter.Save();
            };
        }

        public override void SaveSuccessed()
        {
            // OK is set after the base handling and closes the modal dialog.
            base.SaveSuccessed();
            DialogResult = DialogResult.OK;
        }
    }
}
