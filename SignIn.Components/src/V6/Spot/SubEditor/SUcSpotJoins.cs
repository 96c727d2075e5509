/*
 * Lets the user choose who may sign in at the spot being edited: all guests, a hand-picked list,
 * everyone except a hand-picked list, or a dynamic list built from a filter condition. SetSpotInfo
 * copies OwnerView.EditSpot.UsersType into the radio buttons, and GetSpotInfo writes the checked
 * radio back. Each radio change runs RefreshSelectJoins, which rebuilds the count text and the
 * warning and moves them beside the checked radio. The guest picker and the condition builder both
 * write straight into EditSpot, then refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Entity;
using System.Collections;
using SignIn.Framework.Extensions;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Components.BaseControls;
using SpotUsersType = SignIn.Common.Enums.HYEnum.SpotUsersType;

namespace SignIn.Components.V6.Spot.SubEditor
{
    public partial class SUcSpotJoins : BaseSubEditor
    {
        /// <summary>
        /// Ticket and channel fields added to the condition builder's field list only when the user
        /// is authorized for more than one ticket type.
        /// </summary>
        private static readonly CLEventUserJoinField[] TickectFields = new CLEventUserJoinField[] 
        {
            new CLEventUserJoinField(){FieldName = "JoinCateName",DisplayName = SR.GetResource("通道名称")},
            new CLEventUserJoinField(){FieldName = "JoinCateId",DisplayName = SR.GetResource("通道编号")},
            new CLEventUserJoinField(){FieldName = "TicketId",DisplayName = SR.GetResource("票种编号")},
            new CLEventUserJoinField(){FieldName = "TicketTitle",DisplayName = SR.GetResource("票种名称")},
        };

        public SUcSpotJoins(ISpotEditorView ownerView) : base(ownerView)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public override void SetSpotInfo()
        {
            // Any UsersType other than All, Some or NotSome falls through to the condition radio.
            if (OwnerView.EditSpot.UsersType == SpotUsersType.All)
            {
                rbAll.Checked = true;
            }
            else if (OwnerView.EditSpot.UsersType == SpotUsersType.Some)
            {
                rbAllow.Checked = true;
            }
            else if (OwnerView.EditSpot.UsersType == SpotUsersType.NotSome)
            {
                rbNotAllow.Checked = true;
            }
            else
            {
                rbCondition.Checked = true;
            }

            // Called explicitly because setting Checked on a radio that is already checked raises
            // no CheckedChanged, so the labels would otherwise stay stale.
            RefreshSelectJoins();
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public override void GetSpotInfo()
        {
            // If none of the first three radios is checked, the condition radio is assumed to be.
            if (rbAll.Checked)
            {
                OwnerView.EditSpot.UsersType = SpotUsersType.All;
            }
            else if (rbAllow.Checked)
            {
                OwnerView.EditSpot.UsersType = SpotUsersType.Some;
            }
            else if (rbNotAllow.Checked)
            {
                OwnerView.EditSpot.UsersType = SpotUsersType.NotSome;
            }
            else
            {
                OwnerView.EditSpot.UsersType = SpotUsersType.Condition;
            }
        }

        /// <summary>
        /// 编辑器名称
        /// </summary>
        public override string EditorName
        {
            get
            {
                return lblTitle.Text;
            }
        }

        /// <summary>
        /// Shared by rbAll, rbAllow and rbNotAllow; it runs for the radio losing its check as well
        /// as the one gaining it.
        /// </summary>
        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            RefreshSelectJoins();
        }

        protected IList<CLEventUserJoinField> GetFields()
        {
            var currentEvent = ApplicationFramework.CurrentEvent;
            //类型字段
            return currentEvent.GetCurrentFields(0L, true);
        }

        /// <summary>
        /// 刷新名单数量
        /// </summary>
        private void RefreshSelectJoins()
        {
            if (rbAll.Checked)
            {
                lblSelectCount.Text = SR.GetResource("已选择全部来宾");
                lblSelect.Visible = false;
                lblWarn.Visible = false;
                lblSelectCount.Location = new Point(lblSelectCount.Location.X, rbAll.Location.Y + 2);
            }
            else
            {
                // A null UsersList counts as zero guests.
                int joinCount = OwnerView.EditSpot.UsersList == null ? 0 : OwnerView.EditSpot.UsersList.Count;

                if (rbCondition.Checked)
                {
                    // In condition mode the presenter counts the guests matching
                    // EditSpot.Condition, and that count replaces the list count.
                    joinCount = (int)OwnerView.SpotPresenter.GetEventJoinCountByFilterCondition(OwnerView.EditSpot.Condition);
                    lblSelect.Visible = false;
                }
                else
                {
                    lblSelect.Visible = true;
                }
                lblWarn.Visible = true;
                lblSelectCount.Text = string.Format(SR.GetResource("已选择{0}人"), joinCount);
                // The warning is cleared here so that each branch below sets its own text.
                lblWarn.Text = "";
                if (rbAllow.Checked)
                {
                    lblSelectCount.Location = new Point(lblSelectCount.Location.X, rbAllow.Location.Y + 2);

                    lblWarn.Text = SR.GetResource("（无论参会人数据变化与否，始终具有权限！）");
                }
                else if (rbNotAllow.Checked)
                {
                    lblWarn.Text = SR.GetResource("（无论参会人数据变化与否，始终被排除在外！）");
                    lblSelectCount.Location = new Point(lblSelectCount.Location.X, rbNotAllow.Location.Y + 2);
                }
                else
                {
                    lblWarn.Text = SR.GetResource("（动态名单，按照参会人数据动态更新名单！）");
                    lblSelectCount.Location = new Point(lblSelectCount.Location.X, rbCondition.Location.Y + 2);
                }
            }

            // Chains the labels on the checked radio's row. For example, a count label whose right
            // edge is at 296 puts the warning at X 291, and the picker link 10 px past the
            // warning's right edge. In the all-guests case the two hidden labels are still moved.
            lblWarn.Location = new Point(lblSelectCount.Right - 5, lblSelectCount.Location.Y);
            lblSelect.Location = new Point(lblWarn.Right + 10, lblWarn.Location.Y);
        }

        /// <summary>
        /// 选择名单
        /// </summary>
        private void lblSelect_Click(object sender, EventArgs e)
        {
            // The picker opens with the current UsersList preselected, and select-all is turned
            // off.
            var uc = new SubUserRegion.UcSelectEventJoin(OwnerView.EditSpot.UsersList);
            uc.CanSelectAll = false;
            uc.SelectCompleted += uc_SelectCompleted;

            OwnerContainer.Show(uc);
        }

        private void uc_SelectCompleted(object sender, EventArgs e)
        {
            var uc = sender as SubUserRegion.UcSelectEventJoin;
            if(uc != null)
            {
                // The spot's list is replaced by a new list of the picked ids.
                OwnerView.EditSpot.UsersList = uc.SelectedJoinIds.ToList();
                RefreshSelectJoins();
            }
        }

        /// <summary>
        /// The designer wires only Click for rbCondition, so the builder opens on a click while
        /// that radio is checked, including a click on an already checked radio to edit the
        /// condition again.
        /// </summary>
        private void rbCondition_Click(object sender, EventArgs e)
        {
            if (rbCondition.Checked)
                rbCondition_CheckedChanged(sender, e);
        }
        
        private void rbCondition_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCondition.Checked)
            {
                var joinTypeFields = GetFields().ToList();
                //可用票种
                var userTicket = ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates();
                // True for two or more authorized join categories, or for one category with more
                // than one ticket. One category with two tickets qualifies; one with a single
                // ticket does not.
                if (userTicket != null && (userTicket.Count > 1 || (userTicket.Count == 1 && userTicket[0].Tickets.Count > 1)))
                {
                    foreach (var f in TickectFields)
                    {
                        // A ticket field is skipped when a field with the same FieldName already
                        // exists.
                        if (!joinTypeFields.Exists(t => t.FieldName == f.FieldName))
                            joinTypeFields.Add(f);
                    }
                }

                UserRegion.SpotManage.FrmSpotUserListConditionBuilder form = new UserRegion.SpotManage.FrmSpotUserListConditionBuilder(joinTypeFields, OwnerView.EditSpot.Condition);
                // Only OK commits the result. Any other result restores the radios from the stored
                // UsersType.
                if(FrmProgress.ShowAnyForm(this.ParentForm, form, DialogResult.None) == DialogResult.OK)
                {
                    // UsersType is stored at once, not left for GetSpotInfo.
                    OwnerView.EditSpot.UsersType = SpotUsersType.Condition;
                    OwnerView.EditSpot.Condition = form.CurrentFilterCondition;
                    // The saved condition's LogicType is always set to And, whatever the builder
                    // returned.
                    OwnerView.EditSpot.Condition.LogicType = FilterLogicType.And;
                    RefreshSelectJoins();
                }
                else
                {
                    // Restoring rbCondition here does not reopen the builder, because that radio
                    // has no CheckedChanged handler.
                    if (OwnerView.EditSpot.UsersType == SpotUsersType.All)
                    {
                        rbAll.Checked = true;
                    }
                    else if (OwnerView.EditSpot.UsersType == SpotUsersType.Some)
                    {
                        rbAllow.Checked = true;
                    }
                    else if (OwnerView.EditSpot.UsersType == SpotUsersType.NotSome)
                    {
                        rbNotAllow.Checked = true;
                    }
                    else
                    {
                        rbCondition.Checked = true;
                    }
                }
            }
        }
    }
}
