using SignIn.Common.Enums;

namespace SignIn.Components.V6.Report
{
    partial class UcImportLogReport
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButton = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnExport = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.panelSearchResult = new System.Windows.Forms.Panel();
            this.panelPageControl = new System.Windows.Forms.Panel();
            this.ucPageMove = new SignIn.Components.BaseControls.UcPageMove();
            this.panelTableRegion = new System.Windows.Forms.Panel();
            this.tableJoinList = new System.Windows.Forms.DataGridView();
            this.colSelecte = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.delCol = new System.Windows.Forms.DataGridViewLinkColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubmitTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AllCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SuccessCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FailedCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSkip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.panelSelectRegion = new System.Windows.Forms.Panel();
            this.lblSelectInfo = new System.Windows.Forms.Label();
            this.cbSelectPage = new System.Windows.Forms.CheckBox();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.lblRefresh = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.lblQueryAll = new System.Windows.Forms.Label();
            this.panelSearchInput = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSearchInput = new SignIn.Components.BaseControls.TipTextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelButton.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.panelPageControl.SuspendLayout();
            this.panelTableRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelSelectRegion.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "编辑";
            this.dataGridViewImageColumn1.Image = global::SignIn.Components.Properties.Resources.SignIn_SpotList_EditSpot;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = "点击编辑签到点";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "批量添加记录.xls";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelButton, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelUserRegion, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(890, 604);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // tableLayoutPanelButton
            // 
            this.tableLayoutPanelButton.BorderType = BorderType.Top;
            this.tableLayoutPanelButton.ColumnCount = 3;
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.Controls.Add(this.btnExport, 1, 1);
            this.tableLayoutPanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButton.Location = new System.Drawing.Point(0, 538);
            this.tableLayoutPanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButton.Name = "tableLayoutPanelButton";
            this.tableLayoutPanelButton.RowCount = 3;
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Size = new System.Drawing.Size(890, 66);
            this.tableLayoutPanelButton.TabIndex = 12;
            // 
            // btnExport
            // 
            this.btnExport.ActionBehavior = "导出";
            this.btnExport.ActionDataType = "批量添加记录";
            this.btnExport.ActionDescription = "导出批量添加记录";
            this.btnExport.ActionName = "导出记录";
            this.btnExport.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExport.Location = new System.Drawing.Point(380, 19);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
            this.btnExport.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnExport.MouseEnterFont = null;
            this.btnExport.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnExport.Name = "btnExport";
            this.btnExport.NotSupportBackgroundImage = null;
            this.btnExport.NotSupportFont = null;
            this.btnExport.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnExport.NotSupportLanClientModel = false;
            this.btnExport.NotSupportOfflineModel = false;
            this.btnExport.NotSupportPartialClientModel = false;
            this.btnExport.Selectable = false;
            this.btnExport.Size = new System.Drawing.Size(130, 28);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "导出记录";
            this.btnExport.ToolTipText = null;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelSearchResult, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelPageControl, 0, 3);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTableRegion, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTop, 0, 1);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 4;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(890, 538);
            this.tableLayoutPanelUserRegion.TabIndex = 5;
            // 
            // panelSearchResult
            // 
            this.panelSearchResult.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchResult.Location = new System.Drawing.Point(0, 0);
            this.panelSearchResult.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchResult.Name = "panelSearchResult";
            this.panelSearchResult.Size = new System.Drawing.Size(890, 1);
            this.panelSearchResult.TabIndex = 7;
            // 
            // panelPageControl
            // 
            this.panelPageControl.Controls.Add(this.ucPageMove);
            this.panelPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageControl.Location = new System.Drawing.Point(0, 498);
            this.panelPageControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelPageControl.Name = "panelPageControl";
            this.panelPageControl.Size = new System.Drawing.Size(890, 40);
            this.panelPageControl.TabIndex = 8;
            // 
            // ucPageMove
            // 
            this.ucPageMove.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ucPageMove.BackColor = System.Drawing.Color.Transparent;
            this.ucPageMove.Location = new System.Drawing.Point(145, 5);
            this.ucPageMove.Margin = new System.Windows.Forms.Padding(0);
            this.ucPageMove.Name = "ucPageMove";
            this.ucPageMove.Size = new System.Drawing.Size(600, 30);
            this.ucPageMove.TabIndex = 3;
            // 
            // panelTableRegion
            // 
            this.panelTableRegion.Controls.Add(this.tableJoinList);
            this.panelTableRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTableRegion.Location = new System.Drawing.Point(0, 59);
            this.panelTableRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(890, 439);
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableJoinList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableJoinList.ColumnHeadersHeight = 36;
            this.tableJoinList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableJoinList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelecte,
            this.delCol,
            this.FileName,
            this.SubmitTime,
            this.FileSize,
            this.AllCount,
            this.SuccessCount,
            this.FailedCount,
            this.colSkip,
            this.Account,
            this.colStatus});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableJoinList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableJoinList.EnableHeadersVisualStyles = false;
            this.tableJoinList.GridColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.tableJoinList.Location = new System.Drawing.Point(0, 0);
            this.tableJoinList.Margin = new System.Windows.Forms.Padding(0);
            this.tableJoinList.MultiSelect = false;
            this.tableJoinList.Name = "tableJoinList";
            this.tableJoinList.RowHeadersVisible = false;
            this.tableJoinList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableJoinList.RowTemplate.Height = 36;
            this.tableJoinList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableJoinList.Size = new System.Drawing.Size(890, 439);
            this.tableJoinList.TabIndex = 7;
            this.tableJoinList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableJoinList_CellContentClick);
            this.tableJoinList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableJoinList_CellDoubleClick);
            this.tableJoinList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableJoinList_CellValueChanged);
            this.tableJoinList.CurrentCellDirtyStateChanged += new System.EventHandler(this.tableJoinList_CurrentCellDirtyStateChanged);
            // 
            // colSelecte
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle3.NullValue = false;
            this.colSelecte.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSelecte.FlatStyle = System.Type.GetType("Mono.Runtime") == null ? System.Windows.Forms.FlatStyle.Popup : System.Windows.Forms.FlatStyle.Flat;
            this.colSelecte.Frozen = true;
            this.colSelecte.HeaderText = "";
            this.colSelecte.Name = "colSelecte";
            this.colSelecte.Width = 50;
            // 
            // delCol
            // 
            this.delCol.ActiveLinkColor = System.Drawing.Color.FromArgb(21, 139, 239);
            this.delCol.Frozen = true;
            this.delCol.HeaderText = "";
            this.delCol.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.delCol.LinkColor = System.Drawing.Color.FromArgb(21, 139, 239);
            this.delCol.Name = "delCol";
            this.delCol.ReadOnly = true;
            this.delCol.Text = "删除";
            this.delCol.ToolTipText = "点击删除此记录";
            this.delCol.VisitedLinkColor = System.Drawing.Color.FromArgb(21, 139, 239);
            this.delCol.Width = 50;
            // 
            // FileName
            // 
            this.FileName.HeaderText = "文件名称";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 200;
            // 
            // SubmitTime
            // 
            this.SubmitTime.HeaderText = "导入时间";
            this.SubmitTime.Name = "SubmitTime";
            this.SubmitTime.ReadOnly = true;
            this.SubmitTime.Width = 150;
            // 
            // FileSize
            // 
            this.FileSize.HeaderText = "文件大小";
            this.FileSize.Name = "FileSize";
            this.FileSize.ReadOnly = true;
            // 
            // AllCount
            // 
            this.AllCount.HeaderText = "总条数";
            this.AllCount.Name = "AllCount";
            this.AllCount.ReadOnly = true;
            // 
            // SuccessCount
            // 
            this.SuccessCount.HeaderText = "导入成功";
            this.SuccessCount.Name = "SuccessCount";
            this.SuccessCount.ReadOnly = true;
            // 
            // FailedCount
            // 
            this.FailedCount.HeaderText = "导入失败";
            this.FailedCount.Name = "FailedCount";
            this.FailedCount.ReadOnly = true;
            // 
            // colSkip
            // 
            this.colSkip.HeaderText = "未执行";
            this.colSkip.Name = "colSkip";
            this.colSkip.ReadOnly = true;
            // 
            // Account
            // 
            this.Account.HeaderText = "操作账号";
            this.Account.Name = "Account";
            this.Account.ReadOnly = true;
            this.Account.Width = 150;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "导入状态";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // panelTop
            // 
            this.panelTop.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.panelTop.BorderType = BorderType.Bottom;
            this.panelTop.Controls.Add(this.panelSelectRegion);
            this.panelTop.Controls.Add(this.lblRefresh);
            this.panelTop.Controls.Add(this.panelSearch);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 1);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(890, 58);
            this.panelTop.TabIndex = 10;
            this.panelTop.ViewImage = null;
            this.panelTop.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // panelSelectRegion
            // 
            this.panelSelectRegion.BackColor = System.Drawing.Color.Transparent;
            this.panelSelectRegion.Controls.Add(this.lblSelectInfo);
            this.panelSelectRegion.Controls.Add(this.cbSelectPage);
            this.panelSelectRegion.Controls.Add(this.cbSelectAll);
            this.panelSelectRegion.Location = new System.Drawing.Point(2, 1);
            this.panelSelectRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelSelectRegion.Name = "panelSelectRegion";
            this.panelSelectRegion.Size = new System.Drawing.Size(310, 54);
            this.panelSelectRegion.TabIndex = 33;
            // 
            // lblSelectInfo
            // 
            this.lblSelectInfo.AutoSize = true;
            this.lblSelectInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectInfo.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblSelectInfo.Location = new System.Drawing.Point(138, 19);
            this.lblSelectInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectInfo.Name = "lblSelectInfo";
            this.lblSelectInfo.Size = new System.Drawing.Size(158, 17);
            this.lblSelectInfo.TabIndex = 17;
            this.lblSelectInfo.Text = "(共90000条，已选90000条)";
            // 
            // cbSelectPage
            // 
            this.cbSelectPage.AccessibleName = "全选本页";
            this.cbSelectPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbSelectPage.AutoSize = true;
            this.cbSelectPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSelectPage.FlatAppearance.BorderSize = 0;
            this.cbSelectPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cbSelectPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cbSelectPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbSelectPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSelectPage.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSelectPage.Location = new System.Drawing.Point(16, 17);
            this.cbSelectPage.Margin = new System.Windows.Forms.Padding(0);
            this.cbSelectPage.Name = "cbSelectPage";
            this.cbSelectPage.Size = new System.Drawing.Size(72, 21);
            this.cbSelectPage.TabIndex = 13;
            this.cbSelectPage.Text = "全选本页";
            this.cbSelectPage.UseVisualStyleBackColor = true;
            this.cbSelectPage.CheckedChanged += new System.EventHandler(this.cbSelectPage_CheckedChanged);
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AccessibleName = "全选";
            this.cbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cbSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cbSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbSelectAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSelectAll.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSelectAll.Location = new System.Drawing.Point(95, 17);
            this.cbSelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(48, 21);
            this.cbSelectAll.TabIndex = 16;
            this.cbSelectAll.Text = "全选";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // lblRefresh
            // 
            this.lblRefresh.AccessibleName = "同步数据";
            this.lblRefresh.ActionBehavior = null;
            this.lblRefresh.ActionDataType = null;
            this.lblRefresh.ActionDescription = null;
            this.lblRefresh.ActionName = null;
            this.lblRefresh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblRefresh.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRefresh.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRefresh.ForeColor = System.Drawing.Color.FromArgb(2, 83, 124);
            this.lblRefresh.Image = global::SignIn.Components.Properties.Resources.icon_refresh_blue_16x13;
            this.lblRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRefresh.Location = new System.Drawing.Point(797, 17);
            this.lblRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.lblRefresh.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblRefresh.MouseEnterBackgroundImage = null;
            this.lblRefresh.MouseEnterFont = null;
            this.lblRefresh.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.NotSupportBackgroundImage = null;
            this.lblRefresh.NotSupportFont = null;
            this.lblRefresh.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.lblRefresh.NotSupportLanClientModel = true;
            this.lblRefresh.NotSupportOfflineModel = true;
            this.lblRefresh.NotSupportPartialClientModel = true;
            this.lblRefresh.Size = new System.Drawing.Size(78, 20);
            this.lblRefresh.TabIndex = 7;
            this.lblRefresh.Text = "同步数据";
            this.lblRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRefresh.ToolTipText = null;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.lblQueryAll);
            this.panelSearch.Controls.Add(this.panelSearchInput);
            this.panelSearch.Controls.Add(this.lblSearch);
            this.panelSearch.Location = new System.Drawing.Point(310, 12);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(326, 35);
            this.panelSearch.TabIndex = 32;
            // 
            // lblQueryAll
            // 
            this.lblQueryAll.AccessibleName = "显示所有";
            this.lblQueryAll.AutoSize = true;
            this.lblQueryAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblQueryAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblQueryAll.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblQueryAll.Location = new System.Drawing.Point(238, 10);
            this.lblQueryAll.Margin = new System.Windows.Forms.Padding(0);
            this.lblQueryAll.Name = "lblQueryAll";
            this.lblQueryAll.Size = new System.Drawing.Size(56, 17);
            this.lblQueryAll.TabIndex = 36;
            this.lblQueryAll.Text = "显示所有";
            this.lblQueryAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblQueryAll.Visible = false;
            this.lblQueryAll.Click += new System.EventHandler(this.lblQueryAll_Click);
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.BackgroundImage = global::SignIn.Components.Properties.Resources.JoinList_Search;
            this.panelSearchInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSearchInput.Controls.Add(this.label3);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Location = new System.Drawing.Point(1, 0);
            this.panelSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(190, 34);
            this.panelSearchInput.TabIndex = 34;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Image = global::SignIn.Components.Properties.Resources.JoinList_SearchIcon;
            this.label3.Location = new System.Drawing.Point(11, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 6;
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(32, 7);
            this.tbSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(144, 19);
            this.tbSearchInput.TabIndex = 9;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = "请输入文件名";
            this.tbSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearchInput_KeyPress);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSearch.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSearch.ForeColor = System.Drawing.Color.FromArgb(2, 83, 124);
            this.lblSearch.Location = new System.Drawing.Point(198, 8);
            this.lblSearch.Margin = new System.Windows.Forms.Padding(0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(35, 19);
            this.lblSearch.TabIndex = 32;
            this.lblSearch.Text = "搜索";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSearch.Click += new System.EventHandler(this.lblSearch_Click);
            // 
            // UcImportLogReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcImportLogReport";
            this.Size = new System.Drawing.Size(890, 604);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelButton.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.panelPageControl.ResumeLayout(false);
            this.panelTableRegion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelSelectRegion.ResumeLayout(false);
            this.panelSelectRegion.PerformLayout();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelSearchInput.ResumeLayout(false);
            this.panelSearchInput.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelSearchResult;
        private System.Windows.Forms.Panel panelTableRegion;
        private System.Windows.Forms.DataGridView tableJoinList;
        private System.Windows.Forms.Panel panelPageControl;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelTop;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanelButton;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panelSearchInput;
        private System.Windows.Forms.Label label3;
        private SignIn.Components.BaseControls.TipTextBox tbSearchInput;
        private System.Windows.Forms.Label lblSearch;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblRefresh;
        private SignIn.Components.BaseControls.UcPageMove ucPageMove;
        private System.Windows.Forms.Panel panelSelectRegion;
        private System.Windows.Forms.Label lblSelectInfo;
        private System.Windows.Forms.CheckBox cbSelectPage;
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.Label lblQueryAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelecte;
        private System.Windows.Forms.DataGridViewLinkColumn delCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubmitTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn AllCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SuccessCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FailedCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSkip;
        private System.Windows.Forms.DataGridViewTextBoxColumn Account;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
    }
}
