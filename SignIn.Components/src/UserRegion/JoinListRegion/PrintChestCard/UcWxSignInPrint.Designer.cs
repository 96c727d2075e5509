using SignIn.Components.BaseControls;
using SignIn.Framework;
using SignIn.Framework.Resource;
using System;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.PrintChestCard
{
    partial class UcWxSignInPrint
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblNavInfo = new System.Windows.Forms.Label();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBackButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnGoBack = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelSubControlContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.panelSplitLine0 = new System.Windows.Forms.Panel();
            this.panelTable = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelTableRegion = new System.Windows.Forms.Panel();
            this.tableJoinList = new System.Windows.Forms.DataGridView();
            this.colSelecte = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.RealName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrintCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrintTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operation = new System.Windows.Forms.DataGridViewLinkColumn();
            this.panelOperation = new System.Windows.Forms.Panel();
            this.btnStartOrStop = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.cbSpots = new SignIn.Components.BaseControls.ComboBoxEx();
            this.lblSelectSpot = new System.Windows.Forms.Label();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
            this.panelSubControlContainer.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.panelTable.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelTableRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.panelOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.panelNavigation, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelSubControlContainer, 0, 1);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // panelNavigation
            // 
            this.panelNavigation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.panelNavigation.Controls.Add(this.tableLayoutPanelTop);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNavigation.Location = new System.Drawing.Point(0, 0);
            this.panelNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(1024, 48);
            this.panelNavigation.TabIndex = 2;
            // 
            // tableLayoutPanelTop
            // 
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
            // 
            // lblNavInfo
            // 
            this.lblNavInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNavInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNavInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNavInfo.ForeColor = System.Drawing.Color.White;
            this.lblNavInfo.Location = new System.Drawing.Point(15, 0);
            this.lblNavInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblNavInfo.Name = "lblNavInfo";
            this.lblNavInfo.Size = new System.Drawing.Size(504, 48);
            this.lblNavInfo.TabIndex = 0;
            this.lblNavInfo.Text = "主页 > 中国移动互联网房地产O2O高端总裁会议 > 微信签到打印胸牌管理";
            this.lblNavInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTopRight
            // 
            this.panelTopRight.Controls.Add(this.tableLayoutPanelBackButton);
            this.panelTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopRight.Location = new System.Drawing.Point(519, 0);
            this.panelTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new System.Drawing.Size(505, 48);
            this.panelTopRight.TabIndex = 1;
            // 
            // tableLayoutPanelBackButton
            // 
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
            // 
            // btnGoBack
            //
            this.btnGoBack.ActionDescription = null;
            this.btnGoBack.ActionName = null;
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
            // 
            // panelSubControlContainer
            // 
            this.panelSubControlContainer.BackColor = System.Drawing.Color.Transparent;
            this.panelSubControlContainer.Controls.Add(this.tableLayoutPanelUserRegion);
            this.panelSubControlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSubControlContainer.Location = new System.Drawing.Point(0, 48);
            this.panelSubControlContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelSubControlContainer.Name = "panelSubControlContainer";
            this.panelSubControlContainer.Size = new System.Drawing.Size(1024, 556);
            this.panelSubControlContainer.TabIndex = 3;
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelSplitLine0, 0, 1);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTable, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelOperation, 0, 0);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 2;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(1024, 556);
            this.tableLayoutPanelUserRegion.TabIndex = 0;
            // 
            // panelSplitLine0
            // 
            this.panelSplitLine0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(247)))), ((int)(((byte)(246)))));
            this.panelSplitLine0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSplitLine0.Location = new System.Drawing.Point(0, 76);
            this.panelSplitLine0.Margin = new System.Windows.Forms.Padding(0);
            this.panelSplitLine0.Name = "panelSplitLine0";
            this.panelSplitLine0.Size = new System.Drawing.Size(1024, 1);
            this.panelSplitLine0.TabIndex = 5;
            // 
            // panelTable
            // 
            this.panelTable.Controls.Add(this.tableLayoutPanel1);
            this.panelTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTable.Location = new System.Drawing.Point(0, 77);
            this.panelTable.Margin = new System.Windows.Forms.Padding(0);
            this.panelTable.Name = "panelTable";
            this.panelTable.Size = new System.Drawing.Size(1024, 479);
            this.panelTable.TabIndex = 6;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelTableRegion, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1024, 479);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panelTableRegion
            // 
            this.panelTableRegion.Controls.Add(this.tableJoinList);
            this.panelTableRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTableRegion.Location = new System.Drawing.Point(0, 15);
            this.panelTableRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(1024, 448);
            this.panelTableRegion.TabIndex = 9;
            // 
            // tableJoinList
            // 
            this.tableJoinList.AllowUserToAddRows = false;
            this.tableJoinList.AllowUserToDeleteRows = false;
            this.tableJoinList.BackgroundColor = System.Drawing.Color.White;
            this.tableJoinList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableJoinList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableJoinList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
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
            this.RealName,
            this.Phone,
            this.Mail,
            this.Status,
            this.PrintCount,
            this.PrintTime,
            this.Operation});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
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
            this.tableJoinList.Size = new System.Drawing.Size(1024, 448);
            this.tableJoinList.TabIndex = 7;
            // 
            // colSelecte
            // 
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
            // 
            // RealName
            // 
            this.RealName.HeaderText = SR.GetResource("姓名");
            this.RealName.Name = "RealName";
            this.RealName.ReadOnly = true;
            this.RealName.Width = 150;
            // 
            // Phone
            // 
            this.Phone.HeaderText = SR.GetResource("手机");
            this.Phone.Name = "Phone";
            this.Phone.ReadOnly = true;
            this.Phone.Width = 150;
            // 
            // Mail
            // 
            this.Mail.HeaderText = SR.GetResource("邮箱");
            this.Mail.Name = "Mail";
            this.Mail.ReadOnly = true;
            this.Mail.Width = 150;
            // 
            // Status
            // 
            this.Status.HeaderText = SR.GetResource("打印状态");
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // PrintCount
            // 
            this.PrintCount.HeaderText = SR.GetResource("打印次数");
            this.PrintCount.Name = "PrintCount";
            this.PrintCount.ReadOnly = true;
            // 
            // PrintTime
            // 
            this.PrintTime.HeaderText = SR.GetResource("打印时间");
            this.PrintTime.Name = "PrintTime";
            this.PrintTime.ReadOnly = true;
            this.PrintTime.Width = 150;
            // 
            // Operation
            // 
            this.Operation.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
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
            this.Operation.Text = "";
            this.Operation.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // panelOperation
            // 
            this.panelOperation.Controls.Add(this.btnStartOrStop);
            this.panelOperation.Controls.Add(this.cbSpots);
            this.panelOperation.Controls.Add(this.lblSelectSpot);
            this.panelOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOperation.Location = new System.Drawing.Point(0, 0);
            this.panelOperation.Margin = new System.Windows.Forms.Padding(0);
            this.panelOperation.Name = "panelOperation";
            this.panelOperation.Size = new System.Drawing.Size(1024, 76);
            this.panelOperation.TabIndex = 7;
            // 
            // btnStartOrStop
            // 
            this.btnStartOrStop.ActionDescription = null;
            this.btnStartOrStop.ActionName = null;
            this.btnStartOrStop.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnStartOrStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnStartOrStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartOrStop.FlatAppearance.BorderSize = 0;
            this.btnStartOrStop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStartOrStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStartOrStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartOrStop.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnStartOrStop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnStartOrStop.Location = new System.Drawing.Point(309, 25);
            this.btnStartOrStop.Margin = new System.Windows.Forms.Padding(0);
            this.btnStartOrStop.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnStartOrStop.MouseEnterFont = null;
            this.btnStartOrStop.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnStartOrStop.Name = "btnStartOrStop";
            this.btnStartOrStop.NotSupportBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
            this.btnStartOrStop.NotSupportFont = null;
            this.btnStartOrStop.NotSupportForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(173)))), ((int)(((byte)(177)))));
            this.btnStartOrStop.NotSupportLanClientModel = true;
            this.btnStartOrStop.NotSupportOfflineModel = true;
            this.btnStartOrStop.NotSupportPartialClientModel = true;
            this.btnStartOrStop.Selectable = false;
            this.btnStartOrStop.Size = new System.Drawing.Size(130, 28);
            this.btnStartOrStop.TabIndex = 64;
            this.btnStartOrStop.Text = SR.GetResource("开始打印");
            this.btnStartOrStop.AccessibleName = "开始打印";
            this.btnStartOrStop.ToolTipText = null;
            this.btnStartOrStop.UseVisualStyleBackColor = true;
            this.btnStartOrStop.Click += new System.EventHandler(this.btnStartOrStop_Click);
            // 
            // cbSpots
            // 
            this.cbSpots.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.cbSpots.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSpots.DownButtonColor = System.Drawing.Color.Empty;
            this.cbSpots.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSpots.DropDownButtonBackColor = System.Drawing.Color.White;
            this.cbSpots.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpots.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbSpots.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSpots.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.cbSpots.FormattingEnabled = true;
            this.cbSpots.Location = new System.Drawing.Point(104, 26);
            this.cbSpots.Name = "cbSpots";
            this.cbSpots.Size = new System.Drawing.Size(193, 27);
            this.cbSpots.TabIndex = 63;
            // 
            // lblSelectSpot
            // 
            this.lblSelectSpot.AutoSize = true;
            this.lblSelectSpot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSelectSpot.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectSpot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblSelectSpot.Location = new System.Drawing.Point(16, 29);
            this.lblSelectSpot.Name = "lblSelectSpot";
            this.lblSelectSpot.Size = new System.Drawing.Size(93, 20);
            this.lblSelectSpot.TabIndex = 19;
            this.lblSelectSpot.Text = SR.GetResource("选择签到点：");
            this.lblSelectSpot.AccessibleName = "选择签到点：";
            // 
            // UcWxSignInPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcWxSignInPrint";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcPrintTaskDetails_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelNavigation.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.tableLayoutPanelBackButton.ResumeLayout(false);
            this.panelSubControlContainer.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.panelTable.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelTableRegion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.panelOperation.ResumeLayout(false);
            this.panelOperation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Label lblNavInfo;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBackButton;
        private MouseEnterStyleExButton btnGoBack;
        private System.Windows.Forms.Panel panelSubControlContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelSplitLine0;
        private System.Windows.Forms.Panel panelTable;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelTableRegion;
        private System.Windows.Forms.DataGridView tableJoinList;
        private DataGridViewCheckBoxColumn colSelecte;
        private DataGridViewTextBoxColumn RealName;
        private DataGridViewTextBoxColumn Phone;
        private DataGridViewTextBoxColumn Mail;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn PrintCount;
        private DataGridViewTextBoxColumn PrintTime;
        private DataGridViewLinkColumn Operation;
        private System.Windows.Forms.Panel panelOperation;
        private System.Windows.Forms.Label lblSelectSpot;
        private ComboBoxEx cbSpots;
        private MouseEnterStyleExButton btnStartOrStop;
    }
}
