/*
 * Shows the current event's check-in spots in a two-column grid and lets the user edit the maximum
 * number of times a badge may be printed, with the event-wide limit in the first row. The
 * constructor builds a filter condition, and Load sets the page size and hands that condition to
 * the inherited list. DoBindEntites rebuilds the grid from the spots it receives. Text editors in
 * the grid accept only digits. Save reads the grid back, checks the sum of the spot limits against
 * the event limit, and then passes the changed spots to the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Components.SubUserRegion;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Resource;
using SignIn.Presenters;

namespace SignIn.Components.UserRegion.JoinListRegion.PrintChestCard
{
    public class UcConfigPrintCardCount : TempSUcSpotList
    {
        /// <summary>
        /// Created with this control; here it is used only by Save, through SaveMaxPrintCardCount.
        /// </summary>
        private readonly SpotListPresenter _presenter;
        /// <summary>
        /// Built once in the constructor and assigned to the inherited CurrentCondition on Load.
        /// </summary>
        private readonly FilterCondition _currentCondition;

        private IContainer components;
        private ToolTip toolTip;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelNavigation;
        private TableLayoutPanel tableLayoutPanelTop;
        private Label lblNavInfo;
        private Panel panelTopRight;
        private TableLayoutPanel tableLayoutPanelBackButton;
        private MouseEnterStyleExButton btnGoBack;
        private TableLayoutPanel tableLayoutPanelUserRegion;
        private AutoDrawBorderTableLayoutPanel tableLayoutPanelBottom;
        private MouseEnterStyleExButton btnCancel;
        private MouseEnterStyleExButton btnSave;
        private TableLayoutPanel tableLayoutPanel1;
        private DataGridView tableJoinList;
        private Label label1;
        private DataGridViewTextBoxColumn JoinName;
        private DataGridViewTextBoxColumn JoinMobile;

        public UcConfigPrintCardCount()
        {
            InitializeComponent();

            _presenter = new SpotListPresenter(this);

            // The root condition matches the current event id; the two sub-conditions added below
            // narrow it by spot type and by the recycled flag.
            _currentCondition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal, FilterLogicType.Or, false, null);
            _currentCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotType", HYEnum.ScanSpotType.CheckinSpot.ToString(), FilterCompareType.Equal, FilterLogicType.And, false, null));
            _currentCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("IsRecycled", false, FilterCompareType.Equal, FilterLogicType.And, false, null));
        }

        private void UcConfigPrintCardCount_Load(object sender, EventArgs e)
        {
            lblNavInfo.Text = string.Format(SR.GetResource("主页 > {0} > 设置签到胸牌打印次数"), ApplicationFramework.CurrentEvent.Title);
            PageSize = Builtin.DefaultMaxPageSize;
            CurrentCondition = _currentCondition;
        }

        protected override void DoBindEntites(IList<CLSpot> entites)
        {
            // The base binding runs first, then the grid is cleared, so each rebind replaces the
            // rows instead of appending to them.
            base.DoBindEntites(entites);
            tableJoinList.Rows.Clear();

            // With no spots, the grid stays empty, even the event row, and Save does nothing.
            if (entites.Any())
            {
                // Row 0 holds the event-wide limit and has no Tag. The save loop starts at row 1
                // because of this.
                var currentRow = new object[] { SR.GetResource("全部"), ApplicationFramework.CurrentEvent.JoinMaxSignInPrintCount };
                // Each row array fills the JoinName column and then the JoinMobile column, so
                // every limit lives in JoinMobile.
                tableJoinList.Rows.Add(currentRow);

                // Rows are ordered by SpotId.
                foreach (var currentSpot in entites.OrderBy(t => t.SpotId))
                {
                    currentRow = new object[] { currentSpot.Title, currentSpot.JoinMaxSignInPrintCount };
                    tableJoinList.Rows.Add(currentRow);
                    // The spot object itself is kept on the row, so Save can compare against its
                    // stored limit and write the new one back into it.
                    tableJoinList.Rows[tableJoinList.Rows.Count - 1].Tag = currentSpot;
                }

                // Places the cursor on the event limit, the only editable cell in row 0, because
                // JoinName is read-only.
                tableJoinList.CurrentCell = tableJoinList.Rows[0].Cells[1];
                tableJoinList.CurrentCell.Selected = true;
            }
        }

        #region PrivateMethod

        /// <summary>
        /// Cell values may be numbers from binding or text typed by the user, so both are read
        /// through ToString. For example, "12" gives 12 and "abc" gives 0.
        /// </summary>
        private static long ParseCount(object value)
        {
            long count;
            // Null, empty or non-numeric text, and numbers outside the long range, all count as 0.
            return value != null && long.TryParse(value.ToString(), out count) ? count : 0;
        }

        #endregion

        #region EventHander
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            // Both Back and Cancel are wired to this handler, so each of them closes the control
            // without saving.
            Dispose();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Row 0 is the event-wide row, so saving needs at least one spot row after it.
            if (tableJoinList.Rows.Count > 1)
            {
                // Commits any cell still in edit mode. Without it, the typed value would not be
                // read.
                tableJoinList.EndEdit();

                // The event limit is taken from the JoinMobile cell of row 0, the same column that
                // holds every spot limit.
                var eventWillSaveCount = ParseCount(tableJoinList.Rows[0].Cells["JoinMobile"].Value);
                var spotWillSaveCount = (long)0;

                // Keyed by the spot objects from the row Tags. Each row has its own spot, so Add
                // never meets a duplicate key here.
                var spotsChanged = new Dictionary<CLSpot, long>();

                for (var i = 1; i < tableJoinList.Rows.Count; i++)
                {
                    // The grid has AllowUserToAddRows off, so every row from 1 onward was added by
                    // DoBindEntites and carries a spot Tag.
                    var currentSpot = (CLSpot)tableJoinList.Rows[i].Tag;
                    var value = ParseCount(tableJoinList.Rows[i].Cells["JoinMobile"].Value);
                    spotWillSaveCount += value;

                    // The new value is written to the spot in the row Tag only after the check below, so a
                    // refused value still counts as a change on the next save.
                    if (value != currentSpot.JoinMaxSignInPrintCount)
                    {
                        spotsChanged.Add(currentSpot, value);
                    }
                }

                // A zero event limit skips this check. Otherwise, with an event limit of 5, point
                // limits 2 and 4 (sum 6) are rejected, and a sum of exactly 5 passes.
                if (eventWillSaveCount > 0 && eventWillSaveCount < spotWillSaveCount)
                {
                    ShowError(SR.GetResource("签到点设置的可打印次数总和大于会议设置的最大可打印次数！"), "错误");
                    return;
                }

                // The spots are updated before the presenter call, so the list passed to it
                // already holds the new limits.
                foreach (var changed in spotsChanged) changed.Key.JoinMaxSignInPrintCount = changed.Value;
                // Compared with the limit stored on the current event. This method does not update
                // that value itself.
                if (ApplicationFramework.CurrentEvent.JoinMaxSignInPrintCount != eventWillSaveCount)
                {
                    // The event limit changed, so this saves even when no point limit changed.
                    _presenter.SaveMaxPrintCardCount(spotsChanged.Keys.ToList(), eventWillSaveCount);
                }
                else
                {
                    if (spotsChanged.Any())
                    {
                        // The event limit is unchanged, so -1 is passed in place of a count.
                        _presenter.SaveMaxPrintCardCount(spotsChanged.Keys.ToList(), -1);
                    }
                    else
                    {
                        ShowWarning(SR.GetResource("没有数据被修改！"), "警告");
                    }
                }
            }
        }

        /// <summary>
        /// JoinName is read-only, so in practice only JoinMobile cells raise this event.
        /// </summary>
        private void tableJoinList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid's text editing control derives from TextBox, so its base type is checked.
            var txtControlType = e.Control.GetType().BaseType;
            if (txtControlType != null && txtControlType.Name == "TextBox")
            {
                var txt = (TextBox)e.Control;
                // The editing control is reused across cells. Removing the handler first keeps it
                // from being attached twice.
                txt.KeyPress -= tb_KeyPress;
                txt.KeyPress += tb_KeyPress;
            }
        }

        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 48 through 57 are the character codes of '0' through '9'.
            var keyAscii = (int)e.KeyChar;
            // Only digits 0-9 and Backspace are accepted, so a minus sign cannot be typed.
            if ((keyAscii >= 48 && keyAscii <= 57) || e.KeyChar == KeyChars.Backspace)
            {
                e.Handled = false;

                return;
            }

            // Marking the key handled discards it, so the character never reaches the cell.
            e.Handled = true;
        }

        private void tableJoinList_SelectionChanged(object sender, EventArgs e)
        {
            // Each newly selected cell goes straight into edit mode with its text selected, so
            // typing replaces the value.
            tableJoinList.BeginEdit(true);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the ToolTip created in InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: navigation bar, title label, grid and Save/Cancel row. The grid
        /// allows no added or deleted rows and uses single-cell selection. JoinMobile shows values
        /// with the N0 format and shows "0" for a null value. Save is flagged NotSupport for the
        /// LAN, offline and partial client models, while Cancel and Back are not.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.toolTip = new ToolTip(this.components);
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.tableLayoutPanelUserRegion = new TableLayoutPanel();
            this.tableLayoutPanelBottom = new AutoDrawBorderTableLayoutPanel();
            this.btnCancel = new MouseEnterStyleExButton();
            this.btnSave = new MouseEnterStyleExButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableJoinList = new DataGridView();
            this.JoinName = new DataGridViewTextBoxColumn();
            this.JoinMobile = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.panelNavigation = new Panel();
            this.tableLayoutPanelTop = new TableLayoutPanel();
            this.lblNavInfo = new Label();
            this.panelTopRight = new Panel();
            this.tableLayoutPanelBackButton = new TableLayoutPanel();
            this.btnGoBack = new MouseEnterStyleExButton();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.tableJoinList).BeginInit();
            this.panelNavigation.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = SR.GetResource("编辑");
            this.dataGridViewImageColumn1.Image = Resources.SignIn_SpotList_EditSpot;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = SR.GetResource("点击编辑签到点");
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelUserRegion, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelNavigation, 0, 0);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new Point(0, 0);
            this.tableLayoutPanelAll.Margin = new Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.tableLayoutPanelBottom, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanelUserRegion.Dock = DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new Point(0, 48);
            this.tableLayoutPanelUserRegion.Margin = new Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 3;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelUserRegion.Size = new Size(1024, 556);
            this.tableLayoutPanelUserRegion.TabIndex = 5;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.BackColor = Color.Transparent;
            this.tableLayoutPanelBottom.BorderType = BorderType.Top;
            this.tableLayoutPanelBottom.ColumnCount = 5;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnSave, 1, 1);
            this.tableLayoutPanelBottom.Location = new Point(0, 478);
            this.tableLayoutPanelBottom.Margin = new Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Size = new Size(1024, 76);
            this.tableLayoutPanelBottom.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new Point(522, 24);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new Size(130, 28);
            this.btnCancel.TabIndex = 47;
            this.btnCancel.Text = SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnGoBack_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = Resources.bg_btn2;
            this.btnSave.BackgroundImageLayout = ImageLayout.Center;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSave.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnSave.Location = new Point(372, 24);
            this.btnSave.Margin = new Padding(0);
            this.btnSave.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnSave.MouseEnterFont = null;
            this.btnSave.MouseEnterForeColor = Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.NotSupportBackgroundImage = null;
            this.btnSave.NotSupportFont = null;
            this.btnSave.NotSupportForeColor = Color.Empty;
            this.btnSave.NotSupportLanClientModel = true;
            this.btnSave.NotSupportOfflineModel = true;
            this.btnSave.NotSupportPartialClientModel = true;
            this.btnSave.Selectable = false;
            this.btnSave.Size = new Size(130, 28);
            this.btnSave.TabIndex = 49;
            this.btnSave.Text = SR.GetResource("保存");
            this.btnSave.AccessibleName = "保存";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 800F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tableJoinList, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 54);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new Size(1024, 424);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // tableJoinList
            // 
            this.tableJoinList.AllowUserToAddRows = false;
            this.tableJoinList.AllowUserToDeleteRows = false;
            this.tableJoinList.BackgroundColor = Color.White;
            this.tableJoinList.BorderStyle = BorderStyle.None;
            this.tableJoinList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.tableJoinList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableJoinList.ColumnHeadersHeight = 36;
            this.tableJoinList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableJoinList.Columns.AddRange(new DataGridViewColumn[] {
            this.JoinName,
            this.JoinMobile});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.SelectionBackColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.tableJoinList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableJoinList.Dock = DockStyle.Fill;
            this.tableJoinList.EnableHeadersVisualStyles = false;
            this.tableJoinList.GridColor = Color.Black;
            this.tableJoinList.Location = new Point(112, 30);
            this.tableJoinList.Margin = new Padding(0);
            this.tableJoinList.MultiSelect = false;
            this.tableJoinList.Name = "tableJoinList";
            this.tableJoinList.RowHeadersVisible = false;
            this.tableJoinList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableJoinList.RowTemplate.Height = 36;
            this.tableJoinList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.tableJoinList.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.tableJoinList.Size = new Size(800, 384);
            this.tableJoinList.TabIndex = 8;
            this.tableJoinList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.tableJoinList_EditingControlShowing);
            this.tableJoinList.SelectionChanged += new EventHandler(this.tableJoinList_SelectionChanged);
            // 
            // JoinName
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.JoinName.DefaultCellStyle = dataGridViewCellStyle3;
            this.JoinName.Frozen = true;
            this.JoinName.HeaderText = SR.GetResource("签到点");
            this.JoinName.Name = "JoinName";
            this.JoinName.ReadOnly = true;
            this.JoinName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.JoinName.Width = 450;
            // 
            // JoinMobile
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "0";
            this.JoinMobile.DefaultCellStyle = dataGridViewCellStyle4;
            this.JoinMobile.Frozen = true;
            this.JoinMobile.HeaderText = SR.GetResource("签到打印次数");
            this.JoinMobile.Name = "JoinMobile";
            this.JoinMobile.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.JoinMobile.Width = 300;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.FlatStyle = FlatStyle.Flat;
            this.label1.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(75, 96, 107);
            this.label1.Location = new Point(112, 0);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(800, 30);
            this.label1.TabIndex = 11;
            this.label1.Text = SR.GetResource("注册签到点列表");
            this.label1.AccessibleName = "注册签到点列表";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelNavigation
            // 
            this.panelNavigation.BackColor = Color.FromArgb(228, 45, 45);
            this.panelNavigation.Controls.Add(this.tableLayoutPanelTop);
            this.panelNavigation.Dock = DockStyle.Fill;
            this.panelNavigation.Location = new Point(0, 0);
            this.panelNavigation.Margin = new Padding(0);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new Size(1024, 48);
            this.panelNavigation.TabIndex = 4;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.ColumnCount = 3;
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTop.Controls.Add(this.lblNavInfo, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.panelTopRight, 2, 0);
            this.tableLayoutPanelTop.Dock = DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new Point(0, 0);
            this.tableLayoutPanelTop.Margin = new Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new Size(1024, 48);
            this.tableLayoutPanelTop.TabIndex = 0;
            // 
            // lblNavInfo
            // 
            this.lblNavInfo.Dock = DockStyle.Fill;
            this.lblNavInfo.FlatStyle = FlatStyle.Flat;
            this.lblNavInfo.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblNavInfo.ForeColor = Color.White;
            this.lblNavInfo.Location = new Point(15, 0);
            this.lblNavInfo.Margin = new Padding(0);
            this.lblNavInfo.Name = "lblNavInfo";
            this.lblNavInfo.Size = new Size(504, 48);
            this.lblNavInfo.TabIndex = 0;
            this.lblNavInfo.Text = SR.GetResource("主页 > 签到点A > 设置签到胸牌打印次数");
            this.lblNavInfo.AccessibleName = "主页 > 签到点A > 设置签到胸牌打印次数";
            this.lblNavInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelTopRight
            // 
            this.panelTopRight.Controls.Add(this.tableLayoutPanelBackButton);
            this.panelTopRight.Dock = DockStyle.Fill;
            this.panelTopRight.Location = new Point(519, 0);
            this.panelTopRight.Margin = new Padding(0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new Size(505, 48);
            this.panelTopRight.TabIndex = 1;
            // 
            // tableLayoutPanelBackButton
            // 
            this.tableLayoutPanelBackButton.ColumnCount = 3;
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            this.tableLayoutPanelBackButton.Controls.Add(this.btnGoBack, 1, 0);
            this.tableLayoutPanelBackButton.Dock = DockStyle.Fill;
            this.tableLayoutPanelBackButton.Location = new Point(0, 0);
            this.tableLayoutPanelBackButton.Name = "tableLayoutPanelBackButton";
            this.tableLayoutPanelBackButton.RowCount = 1;
            this.tableLayoutPanelBackButton.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.Size = new Size(505, 48);
            this.tableLayoutPanelBackButton.TabIndex = 0;
            // 
            // btnGoBack
            // 
            this.btnGoBack.BackgroundImage = Resources.back_notext_90x28;
            this.btnGoBack.BackgroundImageLayout = ImageLayout.Center;
            this.btnGoBack.Cursor = Cursors.Hand;
            this.btnGoBack.Dock = DockStyle.Fill;
            this.btnGoBack.FlatAppearance.BorderSize = 0;
            this.btnGoBack.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnGoBack.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnGoBack.FlatStyle = FlatStyle.Flat;
            this.btnGoBack.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnGoBack.ForeColor = Color.White;
            this.btnGoBack.Location = new Point(382, 0);
            this.btnGoBack.Margin = new Padding(0);
            this.btnGoBack.MouseEnterBackgroundImage = Resources.bg_btn_mouseover_90x28;
            this.btnGoBack.MouseEnterFont = null;
            this.btnGoBack.MouseEnterForeColor = Color.Empty;
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.NotSupportBackgroundImage = null;
            this.btnGoBack.NotSupportFont = null;
            this.btnGoBack.NotSupportForeColor = Color.Empty;
            this.btnGoBack.NotSupportLanClientModel = false;
            this.btnGoBack.NotSupportOfflineModel = false;
            this.btnGoBack.NotSupportPartialClientModel = false;
            this.btnGoBack.Selectable = false;
            this.btnGoBack.Size = new Size(120, 48);
            this.btnGoBack.TabIndex = 0;
            this.btnGoBack.Text = SR.GetResource("返回");
            this.btnGoBack.AccessibleName = "返回";
            this.btnGoBack.ToolTipText = null;
            this.btnGoBack.UseVisualStyleBackColor = true;
            this.btnGoBack.Click += new EventHandler(this.btnGoBack_Click);
            // 
            // UcConfigPrintCardCount
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new Padding(0);
            this.Name = "UcConfigPrintCardCount";
            this.Size = new Size(1024, 604);
            this.Load += new EventHandler(this.UcConfigPrintCardCount_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.tableJoinList).EndInit();
            this.panelNavigation.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.tableLayoutPanelBackButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
