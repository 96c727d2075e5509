/*
 * Shows the groups registered for one event in a paged grid, where the operator can open a group's
 * members or switch its ticket collection on and off. The constructor checks the event through the
 * presenter and only then builds the controls. On Load the presenter is started with the event id,
 * and DoBindEntites turns each list of groups into one row per group, keeping the group object in
 * the row's Tag. Both click handlers read the group back from that Tag, and a successful status
 * change comes back through ChangeJoinContactStatusSuccessed, which replaces the group in Entites
 * and rebinds the page.
 */
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion
{
    /// <summary>
    /// Entites, CurrentCondition, OwnerContainer and ShowQuestion are members of the base type, not
    /// of this class.
    /// </summary>
    public class UcJoinContactList : TempJoinContactList
    {
        private readonly long _currentEventId;
        /// <summary>
        /// Matches rows whose EventId equals the constructor's event id; RefreshPage hands it to
        /// the base type as the current condition.
        /// </summary>
        private readonly FilterCondition _currentCondition;
        /// <summary>
        /// In this class it is read only by the constructor, to reject an event the presenter
        /// cannot find.
        /// </summary>
        private readonly CLEvent _currentEvent;
        /// <summary>
        /// Created with this control as its view, it supplies the event, the three per-group counts
        /// and the enable and disable actions.
        /// </summary>
        private readonly JoinContactListPresenter _presenter;

        /// <summary>
        /// Owns the tooltip, and Dispose releases it together with this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Label lblNavInfo;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBackButton;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnGoBack;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.DataGridView tableJoinList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelPageControl;
        private SignIn.Components.BaseControls.UcPageMove ucPageMove;
        private System.Windows.Forms.Panel panelTableRegion;
        private SignIn.Components.BaseControls.DataGridViewHScrollBar dataGridViewHScrollBar1;
        /// <summary>
        /// The column fields are added to the grid in declaration order, so Status lands at index 9
        /// and Operation at index 10, the indices the handlers and DoBindEntites depend on.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelecte;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PresonCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignInPresonCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrintPresonCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPreson;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ContactMail;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewLinkColumn Operation;

        public UcJoinContactList(long eventId)
        {
            // The event id must be positive, and the event must exist. Both checks throw before
            // InitializeComponent, so no controls are created for an invalid event.
            if (eventId <= 0)
            {
                throw new Framework.Exceptions.InvalidEventException(eventId);
            }

            _currentEventId = eventId;
            // Built once here and reused for every refresh, so the filter always points at this
            // control's event.
            _currentCondition = FilterCondition.CreateFilterCondition("EventId", eventId, Common.Enums.FilterCompareType.Equal);
            // The presenter must exist before GetEvent can be called on the next line.
            _presenter = new JoinContactListPresenter(this);
            _currentEvent = _presenter.GetEvent(_currentEventId);
            if (_currentEvent == null)
            {
                throw new Framework.Exceptions.InvalidEventException(_currentEventId);
            }
            InitializeComponent();
            // The pager is bound to this view so its page moves drive this list.
            ucPageMove.CurrentView = this;
            // These handlers are attached after InitializeComponent because the grid does not
            // exist until then.
            tableJoinList.CellClick += tableJoinList_CellClick;
            tableJoinList.CellDoubleClick += tableJoinList_CellDoubleClick;
        }

        private void tableJoinList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, which has no Tag.
            if (e.RowIndex > -1)
            {
                // Rows without a CLJoinContact in their Tag give null here and are ignored.
                var info = tableJoinList.Rows[e.RowIndex].Tag as CLJoinContact;
                if (info != null)
                {
                    var ucControl = new UcJoinContactDetailList(info);
                    // The detail list receives the whole group object, not just its id.
                    OwnerContainer.Show(ucControl);
                }
            }
        }

        private void tableJoinList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 10 is the Operation link column, the eleventh in the column order. Reordering
            // the columns breaks this check.
            if (e.RowIndex > -1 && e.ColumnIndex == 10)
            {
                var info = tableJoinList.Rows[e.RowIndex].Tag as CLJoinContact;
                if (info != null)
                {
                    // A value of 1 means ticket collection is disabled. Enabling runs at once,
                    // while disabling first asks for confirmation.
                    if (info.IsForbbitFetchTickets == 1)
                    {
                        //启用
                        _presenter.StartUseJoinContact(info.JoinContactId);
                    }
                    else
                    {
                        //禁用
                        var result = ShowQuestion(SR.GetResource("确定要禁用此团队吗？"), "提示", MessageBoxDefaultButton.Button1);
                        // Any answer other than Yes leaves the group enabled and makes no
                        // presenter call.
                        if (result == DialogResult.Yes)
                        {
                            // The grid is not changed here, because the new status is drawn only
                            // when ChangeJoinContactStatusSuccessed runs.
                            _presenter.StopUseJoinContact(info.JoinContactId);
                        }
                    }
                }
            }
        }

        void btnGoBack_Click(object sender, EventArgs e)
        {
            // Going back disposes this control, so it cannot be shown again and a new instance is
            // needed to return.
            Dispose();
        }

        private void UcJoinContactList_Load(object sender, EventArgs e)
        {
            // The breadcrumb takes its title from the globally active event, not from
            // _currentEvent.
            lblNavInfo.Text = string.Format(SR.GetResource("主页 > {0} > 团队列表"), ApplicationFramework.CurrentEvent.Title);
            // The presenter receives the event id as a string, for example 42 becomes "42".
            _presenter.InitView(_currentEventId.ToString());
        }

        private void RefreshPage()
        {
            CurrentCondition = _currentCondition;
        }

        /// <summary>
        /// Rebuilds the grid from scratch. When the list is null or empty, the rows are still
        /// cleared, so the grid shows empty.
        /// </summary>
        protected override void DoBindEntites(System.Collections.Generic.IList<CLJoinContact> entites)
        {
            // The pager is refreshed before the rows, even when the list is empty.
            ucPageMove.RefreshPageMove();
            tableJoinList.Rows.Clear();
            if (entites != null && entites.Any())
            {
                foreach (CLJoinContact f in entites)
                {
                    // The number is masked when the user may not see full numbers, or on a partial
                    // client whose spot hides the middle four digits.
                    string mobile = ApplicationFramework.CurrentUser.InvisibleFullMobile || (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4) ? Common.Security.SpecHandleMobile(f.MobilePhone) : f.MobilePhone;
                    // The values must follow the column order exactly, eleven values for eleven
                    // columns. The three counts are fetched per row, so a page of 20 groups makes
                    // 60 presenter calls.
                    object[] rowData =
                    {false, f.Company,
                        _presenter.GetEventJoinCountByContactId(f.EventId,f.JoinContactId),
                        _presenter.GetEventSignInJoinCountByContactId(f.EventId,f.JoinContactId),
                        _presenter.GetEventPrintedJoinCountByContactId(f.EventId,f.JoinContactId),
                        f.CreateTime, f.RealName, mobile, f.Email,
                        f.IsForbbitFetchTickets==1 ? SR.GetResource("已禁用") : SR.GetResource("已启用"),
                        f.IsForbbitFetchTickets==1 ? SR.GetResource("启用") : SR.GetResource("禁用")
                    };
                    // Rows.Add fills the cells by position. For example, a group whose flag is 1
                    // gets 已禁用 in Status and the 启用 link in Operation, so the same cell that shows
                    // the link also starts the opposite action.
                    tableJoinList.Rows.Add(rowData);
                    // The click handlers read the group back from the Tag of the row just added.
                    tableJoinList.Rows[tableJoinList.Rows.Count - 1].Tag = f;
                    // Only disabled groups get a colour override. Enabled rows keep the grid's
                    // default style.
                    if (f.IsForbbitFetchTickets == 1)
                    {
                        // Cell 9 is the Status column. The selection color is set as well, so the
                        // warning color stays visible on a selected row.
                        tableJoinList.Rows[tableJoinList.Rows.Count - 1].Cells[9].Style.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultWarnForeColor;
                        tableJoinList.Rows[tableJoinList.Rows.Count - 1].Cells[9].Style.SelectionForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultWarnForeColor;
                    }
                }
            }
        }

        #region Presenter事件响应

        /// <summary>
        /// 当关闭或者启用团队成功时执行
        /// </summary>
        public override void ChangeJoinContactStatusSuccessed(CLJoinContact contact)
        {
            // A null contact is ignored and leaves the grid unchanged.
            if (contact != null)
            {
                // The updated group replaces the old entry in place, keeping its position. The
                // whole page is then rebound, which fetches the counts again.
                var old = Entites.FirstOrDefault(t => t.JoinContactId == contact.JoinContactId);
                if (old != null)
                {
                    // IndexOf finds the entry by reference, namely the object FirstOrDefault just
                    // returned, so its position in the page is kept.
                    var index = Entites.IndexOf(old);
                    // When the group is no longer in the current page, nothing is redrawn.
                    Entites[index] = contact;
                    // Rebinding redraws every row of the page and fetches all counts again, not
                    // only those of the changed group.
                    DoBindEntites(Entites);
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The tooltip belongs to components, so it is released here. The child controls
                // are released by the base Dispose.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a 48-pixel navigation bar holds the breadcrumb and the back button,
        /// and below it the grid fills the space above a 77-pixel pager row. The column order
        /// passed to AddRange fixes the indices the code relies on. The selection column uses Popup
        /// style on .NET and Flat when the Mono runtime type is present. The horizontal scroll bar
        /// starts hidden with no target grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblNavInfo = new System.Windows.Forms.Label();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBackButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnGoBack = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableJoinList = new System.Windows.Forms.DataGridView();
            this.colSelecte = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PresonCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignInPresonCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrintPresonCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPreson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactMail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operation = new System.Windows.Forms.DataGridViewLinkColumn();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.panelPageControl = new System.Windows.Forms.Panel();
            this.ucPageMove = new SignIn.Components.BaseControls.UcPageMove();
            this.panelTableRegion = new System.Windows.Forms.Panel();
            this.dataGridViewHScrollBar1 = new SignIn.Components.BaseControls.DataGridViewHScrollBar();
            this.panelNavigation.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.panelPageControl.SuspendLayout();
            this.panelTableRegion.SuspendLayout();
            this.SuspendLayout();
            this.dataGridViewImageColumn1.HeaderText = SR.GetResource("编辑");
            this.dataGridViewImageColumn1.Image = global::SignIn.Components.Properties.Resources.SignIn_SpotList_EditSpot;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = SR.GetResource("点击编辑签到点");
            this.dataGridViewImageColumn1.Width = 50;
            this.panelNavigation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.panelNavigation.Controls.Add(this.tableLayoutPanelTop);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNavigation.Location = new System.Drawing.Point(0, 0);
            this.panelNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(1024, 48);
            this.panelNavigation.TabIndex = 4;
            this.tableLayoutPanelTop.ColumnCount = 3;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.Controls.Add(this.lblNavInfo, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.panelTopRight, 2, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(1024, 48);
            this.tableLayoutPanelTop.TabIndex = 0;
            this.lblNavInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNavInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNavInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNavInfo.ForeColor = System.Drawing.Color.White;
            this.lblNavInfo.Location = new System.Drawing.Point(15, 0);
            this.lblNavInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblNavInfo.Name = "lblNavInfo";
            this.lblNavInfo.Size = new System.Drawing.Size(504, 48);
            this.lblNavInfo.TabIndex = 0;
            this.lblNavInfo.Text = "主页 > 中国移动互联网房地产O2O高端总裁会议 > 团体票列表";
            this.lblNavInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.panelTopRight.Controls.Add(this.tableLayoutPanelBackButton);
            this.panelTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopRight.Location = new System.Drawing.Point(519, 0);
            this.panelTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new System.Drawing.Size(505, 48);
            this.panelTopRight.TabIndex = 1;
            this.tableLayoutPanelBackButton.ColumnCount = 3;
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanelBackButton.Controls.Add(this.btnGoBack, 1, 0);
            this.tableLayoutPanelBackButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBackButton.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBackButton.Name = "tableLayoutPanelBackButton";
            this.tableLayoutPanelBackButton.RowCount = 1;
            this.tableLayoutPanelBackButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.Size = new System.Drawing.Size(505, 48);
            this.tableLayoutPanelBackButton.TabIndex = 0;
            this.btnGoBack.BackgroundImage = global::SignIn.Components.Properties.Resources.back_notext_90x28;
            this.btnGoBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnGoBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGoBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGoBack.FlatAppearance.BorderSize = 0;
            this.btnGoBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoBack.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnGoBack.ForeColor = System.Drawing.Color.White;
            this.btnGoBack.Location = new System.Drawing.Point(382, 0);
            this.btnGoBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnGoBack.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn_mouseover_90x28;
            this.btnGoBack.MouseEnterFont = null;
            this.btnGoBack.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.NotSupportBackgroundImage = null;
            this.btnGoBack.NotSupportFont = null;
            this.btnGoBack.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnGoBack.NotSupportLanClientModel = false;
            this.btnGoBack.NotSupportOfflineModel = false;
            this.btnGoBack.NotSupportPartialClientModel = false;
            this.btnGoBack.Selectable = false;
            this.btnGoBack.Size = new System.Drawing.Size(120, 48);
            this.btnGoBack.TabIndex = 0;
            this.btnGoBack.Text = SR.GetResource("返回");
            this.btnGoBack.AccessibleName = "返回";
            this.btnGoBack.ToolTipText = null;
            this.btnGoBack.UseVisualStyleBackColor = true;
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = SR.GetResource("扫描记录.xls");
            this.saveFileDialog.Filter = SR.GetResource("Excel文件|*.xls");
            this.tableJoinList.AllowUserToAddRows = false;
            this.tableJoinList.AllowUserToDeleteRows = false;
            this.tableJoinList.BackgroundColor = System.Drawing.Color.White;
            this.tableJoinList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableJoinList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableJoinList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(246)))), ((int)(((byte)(245)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableJoinList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableJoinList.ColumnHeadersHeight = 36;
            this.tableJoinList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableJoinList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelecte,
            this.GroupName,
            this.PresonCount,
            this.SignInPresonCount,
            this.PrintPresonCount,
            this.AddTime,
            this.ContactPreson,
            this.ContactPhone,
            this.ContactMail,
            this.Status,
            this.Operation});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableJoinList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableJoinList.EnableHeadersVisualStyles = false;
            this.tableJoinList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.tableJoinList.Location = new System.Drawing.Point(0, 0);
            this.tableJoinList.Margin = new System.Windows.Forms.Padding(0);
            this.tableJoinList.MultiSelect = false;
            this.tableJoinList.Name = "tableJoinList";
            this.tableJoinList.RowHeadersVisible = false;
            this.tableJoinList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableJoinList.RowTemplate.Height = 36;
            this.tableJoinList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableJoinList.Size = new System.Drawing.Size(1024, 479);
            this.tableJoinList.TabIndex = 7;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle3.NullValue = false;
            this.colSelecte.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSelecte.FlatStyle = System.Type.GetType("Mono.Runtime") == null ? System.Windows.Forms.FlatStyle.Popup : System.Windows.Forms.FlatStyle.Flat;
            this.colSelecte.Frozen = true;
            this.colSelecte.HeaderText = "";
            this.colSelecte.Name = "colSelecte";
            this.colSelecte.Width = 50;
            this.GroupName.HeaderText = SR.GetResource("团队名称");
            this.GroupName.Name = "GroupName";
            this.GroupName.ReadOnly = true;
            this.GroupName.Width = 150;
            this.PresonCount.HeaderText = SR.GetResource("人数");
            this.PresonCount.Name = "PresonCount";
            this.PresonCount.ReadOnly = true;
            this.SignInPresonCount.HeaderText = SR.GetResource("已签到人数");
            this.SignInPresonCount.Name = "SignInPresonCount";
            this.SignInPresonCount.ReadOnly = true;
            this.PrintPresonCount.HeaderText = SR.GetResource("已打印人数");
            this.PrintPresonCount.Name = "PrintPresonCount";
            this.PrintPresonCount.ReadOnly = true;
            this.AddTime.HeaderText = SR.GetResource("日期");
            this.AddTime.Name = "AddTime";
            this.AddTime.ReadOnly = true;
            this.AddTime.Width = 150;
            this.ContactPreson.HeaderText = SR.GetResource("联系人");
            this.ContactPreson.Name = "ContactPreson";
            this.ContactPreson.ReadOnly = true;
            this.ContactPhone.HeaderText = SR.GetResource("手机");
            this.ContactPhone.Name = "ContactPhone";
            this.ContactPhone.ReadOnly = true;
            this.ContactPhone.Width = 150;
            this.ContactMail.HeaderText = SR.GetResource("邮箱");
            this.ContactMail.Name = "ContactMail";
            this.ContactMail.ReadOnly = true;
            this.ContactMail.Width = 150;
            this.Status.HeaderText = SR.GetResource("状态");
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 75;
            this.Operation.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Operation.DefaultCellStyle = dataGridViewCellStyle4;
            this.Operation.HeaderText = SR.GetResource("操作");
            this.Operation.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.Operation.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Operation.Name = "Operation";
            this.Operation.ReadOnly = true;
            this.Operation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Operation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Operation.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Operation.Width = 50;
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelUserRegion, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelNavigation, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 3;
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelPageControl, 0, 1);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTableRegion, 0, 0);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 48);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 2;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(1024, 556);
            this.tableLayoutPanelUserRegion.TabIndex = 5;
            this.panelPageControl.Controls.Add(this.ucPageMove);
            this.panelPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageControl.Location = new System.Drawing.Point(0, 479);
            this.panelPageControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelPageControl.Name = "panelPageControl";
            this.panelPageControl.Size = new System.Drawing.Size(1024, 77);
            this.panelPageControl.TabIndex = 8;
            this.ucPageMove.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ucPageMove.BackColor = System.Drawing.Color.Transparent;
            this.ucPageMove.Location = new System.Drawing.Point(212, 5);
            this.ucPageMove.Margin = new System.Windows.Forms.Padding(0);
            this.ucPageMove.Name = "ucPageMove";
            this.ucPageMove.Size = new System.Drawing.Size(600, 30);
            this.ucPageMove.TabIndex = 0;
            this.panelTableRegion.Controls.Add(this.dataGridViewHScrollBar1);
            this.panelTableRegion.Controls.Add(this.tableJoinList);
            this.panelTableRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTableRegion.Location = new System.Drawing.Point(0, 0);
            this.panelTableRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(1024, 479);
            this.panelTableRegion.TabIndex = 9;
            this.dataGridViewHScrollBar1.ArrawBackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHScrollBar1.ArrawForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.dataGridViewHScrollBar1.ArrowSize = new System.Drawing.Size(15, 15);
            this.dataGridViewHScrollBar1.BorderColor = System.Drawing.Color.White;
            this.dataGridViewHScrollBar1.ChannelBackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHScrollBar1.LargeChange = 1024;
            this.dataGridViewHScrollBar1.Location = new System.Drawing.Point(0, 464);
            this.dataGridViewHScrollBar1.Maximum = 1190;
            this.dataGridViewHScrollBar1.Minimum = 1;
            this.dataGridViewHScrollBar1.Name = "dataGridViewHScrollBar1";
            this.dataGridViewHScrollBar1.Size = new System.Drawing.Size(1024, 15);
            this.dataGridViewHScrollBar1.TabIndex = 8;
            this.dataGridViewHScrollBar1.TabStop = false;
            this.dataGridViewHScrollBar1.TargetDataGridView = null;
            this.dataGridViewHScrollBar1.ThumbBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(236)))));
            this.dataGridViewHScrollBar1.ThumbMouseEnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(209)))), ((int)(((byte)(215)))));
            this.dataGridViewHScrollBar1.Value = 1;
            this.dataGridViewHScrollBar1.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcJoinContactList";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcJoinContactList_Load);
            this.panelNavigation.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.tableLayoutPanelBackButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.panelPageControl.ResumeLayout(false);
            this.panelTableRegion.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
