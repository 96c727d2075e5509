namespace SignIn.Components.UserRegion.DeviceCenter
{
    partial class UcDeviceScanLogList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButton = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnExport = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnExportNotRepeatLog = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblRefresh = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.dtpSignInEndTime = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpSignInStartTime = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.cbDevices = new SignIn.Components.BaseControls.ComboBoxEx();
            this.cbSpots = new SignIn.Components.BaseControls.ComboBoxEx();
            this.lblSearch = new System.Windows.Forms.Label();
            this.panelSearchInput = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSearchInput = new SignIn.Components.BaseControls.TipTextBox();
            this.panelSearchResult = new System.Windows.Forms.Panel();
            this.panelPageControl = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ucPageMove = new SignIn.Components.BaseControls.UcPageMove();
            this.panelTotal = new System.Windows.Forms.Panel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblTotalTitle = new System.Windows.Forms.Label();
            this.panelTableRegion = new System.Windows.Forms.Panel();
            this.dataGridViewHScrollBar1 = new SignIn.Components.BaseControls.DataGridViewHScrollBar();
            this.tableJoinList = new System.Windows.Forms.DataGridView();
            this.colSelecte = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.delCol = new System.Windows.Forms.DataGridViewLinkColumn();
            this.SpotName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScanCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScanTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FromType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblNavInfo = new System.Windows.Forms.Label();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBackButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnGoBack = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelButton.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.panelPageControl.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panelTotal.SuspendLayout();
            this.panelTableRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.panelNavigation.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelButton, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelUserRegion, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelNavigation, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // tableLayoutPanelButton
            // 
            this.tableLayoutPanelButton.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.tableLayoutPanelButton.ColumnCount = 7;
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.Controls.Add(this.btnExport, 1, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnExportNotRepeatLog, 3, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnCancel, 5, 1);
            this.tableLayoutPanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButton.Location = new System.Drawing.Point(0, 526);
            this.tableLayoutPanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButton.Name = "tableLayoutPanelButton";
            this.tableLayoutPanelButton.RowCount = 3;
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Size = new System.Drawing.Size(1024, 78);
            this.tableLayoutPanelButton.TabIndex = 12;
            // 
            // btnExport
            // 
            this.btnExport.ActionDescription = SignIn.Framework.Resource.SR.GetResource("导出签到记录");
            this.btnExport.ActionName = "SignInLogExport";
            this.btnExport.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExport.Location = new System.Drawing.Point(297, 25);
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
            this.btnExport.Text = SignIn.Framework.Resource.SR.GetResource("导出记录");
            this.btnExport.AccessibleName = "导出记录";
            this.btnExport.ToolTipText = null;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnExportNotRepeatLog
            // 
            this.btnExportNotRepeatLog.ActionDescription = SignIn.Framework.Resource.SR.GetResource("导出签到记录");
            this.btnExportNotRepeatLog.ActionName = "SignInLogExport";
            this.btnExportNotRepeatLog.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnExportNotRepeatLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExportNotRepeatLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportNotRepeatLog.FlatAppearance.BorderSize = 0;
            this.btnExportNotRepeatLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportNotRepeatLog.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportNotRepeatLog.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExportNotRepeatLog.Location = new System.Drawing.Point(447, 25);
            this.btnExportNotRepeatLog.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportNotRepeatLog.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnExportNotRepeatLog.MouseEnterFont = null;
            this.btnExportNotRepeatLog.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnExportNotRepeatLog.Name = "btnExportNotRepeatLog";
            this.btnExportNotRepeatLog.NotSupportBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
            this.btnExportNotRepeatLog.NotSupportFont = null;
            this.btnExportNotRepeatLog.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnExportNotRepeatLog.NotSupportLanClientModel = true;
            this.btnExportNotRepeatLog.NotSupportOfflineModel = true;
            this.btnExportNotRepeatLog.NotSupportPartialClientModel = true;
            this.btnExportNotRepeatLog.Selectable = false;
            this.btnExportNotRepeatLog.Size = new System.Drawing.Size(130, 28);
            this.btnExportNotRepeatLog.TabIndex = 2;
            this.btnExportNotRepeatLog.Text = SignIn.Framework.Resource.SR.GetResource("导出不重复的记录");
            this.btnExportNotRepeatLog.AccessibleName = "导出不重复的记录";
            this.btnExportNotRepeatLog.ToolTipText = null;
            this.btnExportNotRepeatLog.UseVisualStyleBackColor = true;
            this.btnExportNotRepeatLog.Click += new System.EventHandler(this.btnExportNotRepeatLog_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ActionDescription = null;
            this.btnCancel.ActionName = null;
            this.btnCancel.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(597, 25);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new System.Drawing.Size(130, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = SignIn.Framework.Resource.SR.GetResource("返回");
            this.btnCancel.AccessibleName = "返回";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelSearchResult, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelPageControl, 0, 3);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTableRegion, 0, 2);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 48);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 4;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(1024, 478);
            this.tableLayoutPanelUserRegion.TabIndex = 5;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelTop.Controls.Add(this.lblRefresh);
            this.panelTop.Controls.Add(this.dtpSignInEndTime);
            this.panelTop.Controls.Add(this.label5);
            this.panelTop.Controls.Add(this.dtpSignInStartTime);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.cbDevices);
            this.panelTop.Controls.Add(this.cbSpots);
            this.panelTop.Controls.Add(this.lblSearch);
            this.panelTop.Controls.Add(this.panelSearchInput);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 1);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1024, 54);
            this.panelTop.TabIndex = 11;
            // 
            // lblRefresh
            // 
            this.lblRefresh.ActionDescription = null;
            this.lblRefresh.ActionName = null;
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRefresh.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRefresh.ForeColor = System.Drawing.Color.FromArgb(21, 170, 255);
            this.lblRefresh.Image = global::SignIn.Components.Properties.Resources.Icon_Refresh;
            this.lblRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRefresh.Location = new System.Drawing.Point(999, 17);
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
            this.lblRefresh.Size = new System.Drawing.Size(22, 21);
            this.lblRefresh.TabIndex = 53;
            this.lblRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRefresh.ToolTipText = null;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // dtpSignInEndTime
            // 
            this.dtpSignInEndTime.CalendarForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInEndTime.CalendarTitleForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInEndTime.Checked = false;
            this.dtpSignInEndTime.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpSignInEndTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpSignInEndTime.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpSignInEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSignInEndTime.Location = new System.Drawing.Point(596, 15);
            this.dtpSignInEndTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtpSignInEndTime.Name = "dtpSignInEndTime";
            this.dtpSignInEndTime.ShowCheckBox = true;
            this.dtpSignInEndTime.Size = new System.Drawing.Size(175, 25);
            this.dtpSignInEndTime.TabIndex = 52;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label5.Location = new System.Drawing.Point(572, 20);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 17);
            this.label5.TabIndex = 51;
            this.label5.Text = SignIn.Framework.Resource.SR.GetResource("至");
            this.label5.AccessibleName = "至";
            // 
            // dtpSignInStartTime
            // 
            this.dtpSignInStartTime.CalendarForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInStartTime.CalendarTitleForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInStartTime.Checked = false;
            this.dtpSignInStartTime.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpSignInStartTime.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpSignInStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSignInStartTime.Location = new System.Drawing.Point(394, 15);
            this.dtpSignInStartTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtpSignInStartTime.Name = "dtpSignInStartTime";
            this.dtpSignInStartTime.ShowCheckBox = true;
            this.dtpSignInStartTime.Size = new System.Drawing.Size(175, 25);
            this.dtpSignInStartTime.TabIndex = 50;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label4.Location = new System.Drawing.Point(327, 18);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 19);
            this.label4.TabIndex = 49;
            this.label4.Text = SignIn.Framework.Resource.SR.GetResource("操作时间:");
            this.label4.AccessibleName = "操作时间:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbDevices
            // 
            this.cbDevices.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbDevices.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDevices.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbDevices.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbDevices.FormattingEnabled = true;
            this.cbDevices.ItemHeight = 20;
            this.cbDevices.Items.AddRange(new object[] {
            SignIn.Framework.Resource.SR.GetResource("通道1"),
            SignIn.Framework.Resource.SR.GetResource("通道2")});
            this.cbDevices.Location = new System.Drawing.Point(17, 14);
            this.cbDevices.Margin = new System.Windows.Forms.Padding(0);
            this.cbDevices.Name = "cbDevices";
            this.cbDevices.Size = new System.Drawing.Size(150, 26);
            this.cbDevices.TabIndex = 33;
            this.cbDevices.SelectedIndexChanged += new System.EventHandler(this.cbDevices_SelectedIndexChanged);
            // 
            // cbSpots
            // 
            this.cbSpots.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbSpots.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSpots.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpots.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSpots.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSpots.FormattingEnabled = true;
            this.cbSpots.ItemHeight = 20;
            this.cbSpots.Items.AddRange(new object[] {
            SignIn.Framework.Resource.SR.GetResource("通道1"),
            SignIn.Framework.Resource.SR.GetResource("通道2")});
            this.cbSpots.Location = new System.Drawing.Point(174, 14);
            this.cbSpots.Margin = new System.Windows.Forms.Padding(0);
            this.cbSpots.Name = "cbSpots";
            this.cbSpots.Size = new System.Drawing.Size(150, 26);
            this.cbSpots.TabIndex = 31;
            this.cbSpots.SelectedIndexChanged += new System.EventHandler(this.cbSpots_SelectedIndexChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSearch.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblSearch.Location = new System.Drawing.Point(967, 19);
            this.lblSearch.Margin = new System.Windows.Forms.Padding(0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(32, 17);
            this.lblSearch.TabIndex = 27;
            this.lblSearch.Text = SignIn.Framework.Resource.SR.GetResource("搜索");
            this.lblSearch.AccessibleName = "搜索";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSearch.Click += new System.EventHandler(this.lblSearch_Click);
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.BackgroundImage = global::SignIn.Components.Properties.Resources.JoinList_Search;
            this.panelSearchInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSearchInput.Controls.Add(this.label3);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Location = new System.Drawing.Point(777, 0);
            this.panelSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(190, 54);
            this.panelSearchInput.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Image = global::SignIn.Components.Properties.Resources.JoinList_SearchIcon;
            this.label3.Location = new System.Drawing.Point(11, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 6;
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(32, 18);
            this.tbSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(144, 19);
            this.tbSearchInput.TabIndex = 9;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = SignIn.Framework.Resource.SR.GetResource("请输入搜索内容");
            this.tbSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearchInput_KeyPress);
            // 
            // panelSearchResult
            // 
            this.panelSearchResult.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchResult.Location = new System.Drawing.Point(0, 0);
            this.panelSearchResult.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchResult.Name = "panelSearchResult";
            this.panelSearchResult.Size = new System.Drawing.Size(1024, 1);
            this.panelSearchResult.TabIndex = 7;
            // 
            // panelPageControl
            // 
            this.panelPageControl.Controls.Add(this.tableLayoutPanel);
            this.panelPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageControl.Location = new System.Drawing.Point(0, 428);
            this.panelPageControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelPageControl.Name = "panelPageControl";
            this.panelPageControl.Size = new System.Drawing.Size(1024, 50);
            this.panelPageControl.TabIndex = 8;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.ucPageMove, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.panelTotal, 2, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1024, 50);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ucPageMove
            // 
            this.ucPageMove.BackColor = System.Drawing.Color.Transparent;
            this.ucPageMove.Location = new System.Drawing.Point(212, 0);
            this.ucPageMove.Margin = new System.Windows.Forms.Padding(0);
            this.ucPageMove.Name = "ucPageMove";
            this.ucPageMove.Size = new System.Drawing.Size(600, 30);
            this.ucPageMove.TabIndex = 1;
            // 
            // panelTotal
            // 
            this.panelTotal.Controls.Add(this.lblTotal);
            this.panelTotal.Controls.Add(this.lblTotalTitle);
            this.panelTotal.Location = new System.Drawing.Point(812, 0);
            this.panelTotal.Margin = new System.Windows.Forms.Padding(0);
            this.panelTotal.Name = "panelTotal";
            this.panelTotal.Size = new System.Drawing.Size(200, 30);
            this.panelTotal.TabIndex = 2;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblTotal.Location = new System.Drawing.Point(148, 7);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(15, 17);
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "0";
            this.lblTotal.DoubleClick += new System.EventHandler(this.lblTotal_DoubleClick);
            // 
            // lblTotalTitle
            // 
            this.lblTotalTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalTitle.AutoSize = true;
            this.lblTotalTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTotalTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTotalTitle.Location = new System.Drawing.Point(98, 7);
            this.lblTotalTitle.Name = "lblTotalTitle";
            this.lblTotalTitle.Size = new System.Drawing.Size(56, 17);
            this.lblTotalTitle.TabIndex = 0;
            this.lblTotalTitle.Text = SignIn.Framework.Resource.SR.GetResource("已签到：");
            this.lblTotalTitle.AccessibleName = "已签到：";
            // 
            // panelTableRegion
            // 
            this.panelTableRegion.Controls.Add(this.dataGridViewHScrollBar1);
            this.panelTableRegion.Controls.Add(this.tableJoinList);
            this.panelTableRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTableRegion.Location = new System.Drawing.Point(0, 55);
            this.panelTableRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(1024, 373);
            this.panelTableRegion.TabIndex = 9;
            // 
            // dataGridViewHScrollBar1
            // 
            this.dataGridViewHScrollBar1.ArrawBackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHScrollBar1.ArrawForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dataGridViewHScrollBar1.ArrowSize = new System.Drawing.Size(15, 15);
            this.dataGridViewHScrollBar1.BorderColor = System.Drawing.Color.White;
            this.dataGridViewHScrollBar1.BorderSize = 1;
            this.dataGridViewHScrollBar1.ChannelBackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHScrollBar1.LargeChange = 1025;
            this.dataGridViewHScrollBar1.Location = new System.Drawing.Point(0, 383);
            this.dataGridViewHScrollBar1.Maximum = 1035;
            this.dataGridViewHScrollBar1.Name = "dataGridViewHScrollBar1";
            this.dataGridViewHScrollBar1.Size = new System.Drawing.Size(1024, 15);
            this.dataGridViewHScrollBar1.TabIndex = 8;
            this.dataGridViewHScrollBar1.TabStop = false;
            this.dataGridViewHScrollBar1.TargetDataGridView = null;
            this.dataGridViewHScrollBar1.ThumbBackColor = System.Drawing.Color.FromArgb(232, 232, 236);
            this.dataGridViewHScrollBar1.ThumbMouseEnterBackColor = System.Drawing.Color.FromArgb(208, 209, 215);
            this.dataGridViewHScrollBar1.Visible = false;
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
            this.SpotName,
            this.ScanCount,
            this.ScanTime,
            this.DeviceName,
            this.FromType,
            this.Remark});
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
            this.tableJoinList.Size = new System.Drawing.Size(1024, 373);
            this.tableJoinList.TabIndex = 7;
            this.tableJoinList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableJoinList_CellClick);
            // 
            // colSelecte
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle3.NullValue = false;
            this.colSelecte.DefaultCellStyle = dataGridViewCellStyle3;
            // Mono's check-box cells refuse the Popup style (they throw): Flat there.
            this.colSelecte.FlatStyle = System.Type.GetType("Mono.Runtime") == null ? System.Windows.Forms.FlatStyle.Popup : System.Windows.Forms.FlatStyle.Flat;
            this.colSelecte.Frozen = true;
            this.colSelecte.HeaderText = "";
            this.colSelecte.Name = "colSelecte";
            this.colSelecte.Width = 50;
            // 
            // delCol
            // 
            this.delCol.ActiveLinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.delCol.Frozen = true;
            this.delCol.HeaderText = "";
            this.delCol.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.delCol.LinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.delCol.Name = "delCol";
            this.delCol.ReadOnly = true;
            this.delCol.Text = SignIn.Framework.Resource.SR.GetResource("删除");
            this.delCol.ToolTipText = SignIn.Framework.Resource.SR.GetResource("点击删除此记录");
            this.delCol.VisitedLinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.delCol.Width = 50;
            // 
            // SpotName
            // 
            this.SpotName.HeaderText = SignIn.Framework.Resource.SR.GetResource("签到点");
            this.SpotName.Name = "SpotName";
            this.SpotName.ReadOnly = true;
            this.SpotName.Width = 150;
            // 
            // ScanCount
            // 
            this.ScanCount.HeaderText = SignIn.Framework.Resource.SR.GetResource("签到次数");
            this.ScanCount.Name = "ScanCount";
            this.ScanCount.ReadOnly = true;
            // 
            // ScanTime
            // 
            this.ScanTime.HeaderText = SignIn.Framework.Resource.SR.GetResource("扫描时间");
            this.ScanTime.Name = "ScanTime";
            this.ScanTime.ReadOnly = true;
            this.ScanTime.Width = 150;
            // 
            // DeviceName
            // 
            this.DeviceName.HeaderText = SignIn.Framework.Resource.SR.GetResource("签到设备");
            this.DeviceName.Name = "DeviceName";
            this.DeviceName.ReadOnly = true;
            this.DeviceName.Width = 150;
            // 
            // FromType
            // 
            this.FromType.HeaderText = SignIn.Framework.Resource.SR.GetResource("签到来源");
            this.FromType.Name = "FromType";
            this.FromType.ReadOnly = true;
            // 
            // Remark
            // 
            this.Remark.HeaderText = SignIn.Framework.Resource.SR.GetResource("签到备注");
            this.Remark.Name = "Remark";
            this.Remark.ReadOnly = true;
            // 
            // panelNavigation
            // 
            this.panelNavigation.BackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.panelNavigation.Controls.Add(this.tableLayoutPanelTop);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNavigation.Location = new System.Drawing.Point(0, 0);
            this.panelNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(1024, 48);
            this.panelNavigation.TabIndex = 4;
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
            this.lblNavInfo.Text = SignIn.Framework.Resource.SR.GetResource("签到点A > 签到记录");
            this.lblNavInfo.AccessibleName = "签到点A > 签到记录";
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
            this.btnGoBack.Text = SignIn.Framework.Resource.SR.GetResource("返回");
            this.btnGoBack.AccessibleName = "返回";
            this.btnGoBack.ToolTipText = null;
            this.btnGoBack.UseVisualStyleBackColor = true;
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = SignIn.Framework.Resource.SR.GetResource("编辑");
            this.dataGridViewImageColumn1.Image = global::SignIn.Components.Properties.Resources.SignIn_SpotList_EditSpot;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = SignIn.Framework.Resource.SR.GetResource("点击编辑签到点");
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = SignIn.Framework.Resource.SR.GetResource("扫描记录.xls");
            this.saveFileDialog.Filter = SignIn.Framework.Resource.SR.GetResource("Excel文件|*.xls");
            // 
            // UcDeviceScanLogList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcDeviceScanLogList";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcScanLogList_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelButton.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelSearchInput.ResumeLayout(false);
            this.panelSearchInput.PerformLayout();
            this.panelPageControl.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelTotal.ResumeLayout(false);
            this.panelTotal.PerformLayout();
            this.panelTableRegion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.panelNavigation.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.tableLayoutPanelBackButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Label lblNavInfo;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBackButton;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnGoBack;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelSearchResult;
        private System.Windows.Forms.Panel panelTableRegion;
        private SignIn.Components.BaseControls.DataGridViewHScrollBar dataGridViewHScrollBar1;
        private System.Windows.Forms.DataGridView tableJoinList;
        private System.Windows.Forms.Panel panelPageControl;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanelButton;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExport;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExportNotRepeatLog;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private SignIn.Components.BaseControls.UcPageMove ucPageMove;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelecte;
        private System.Windows.Forms.DataGridViewLinkColumn delCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpotName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScanCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScanTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FromType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remark;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Panel panelSearchInput;
        private System.Windows.Forms.Label label3;
        private SignIn.Components.BaseControls.TipTextBox tbSearchInput;
        private SignIn.Components.BaseControls.ComboBoxEx cbDevices;
        private SignIn.Components.BaseControls.ComboBoxEx cbSpots;
        private System.Windows.Forms.DateTimePicker dtpSignInEndTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpSignInStartTime;
        private System.Windows.Forms.Label label4;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblRefresh;
        private System.Windows.Forms.Panel panelTotal;
        private System.Windows.Forms.Label lblTotalTitle;
        private System.Windows.Forms.Label lblTotal;
    }
}
