namespace SignIn.Components.SubUserRegion
{
    partial class UcSearchConditionBuilder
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelSplitLine0 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.panelPayTime = new System.Windows.Forms.Panel();
            this.rbNotSend = new System.Windows.Forms.RadioButton();
            this.rbSend = new System.Windows.Forms.RadioButton();
            this.rbSendAll = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.panelPayStatus = new System.Windows.Forms.Panel();
            this.rbPayNo = new System.Windows.Forms.RadioButton();
            this.rbPayYes = new System.Windows.Forms.RadioButton();
            this.rbPayAll = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panelSignInStatus = new System.Windows.Forms.Panel();
            this.rbSignInNo = new System.Windows.Forms.RadioButton();
            this.rbSignInYes = new System.Windows.Forms.RadioButton();
            this.rbSignInAll = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panelSignInTime = new System.Windows.Forms.Panel();
            this.dtpSignInEndTime = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.rbSignInTimeSelect = new System.Windows.Forms.RadioButton();
            this.dtpSignInStartTime = new System.Windows.Forms.DateTimePicker();
            this.rbSignInTimeAll = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.panelSubControlContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBackButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnGoBack = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.lblNavInfo = new System.Windows.Forms.Label();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelStatus.SuspendLayout();
            this.panelPayTime.SuspendLayout();
            this.panelPayStatus.SuspendLayout();
            this.panelSignInStatus.SuspendLayout();
            this.panelSignInTime.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelSubControlContainer.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.tableLayoutPanelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSplitLine0
            // 
            this.panelSplitLine0.BackColor = System.Drawing.Color.FromArgb(244, 247, 246);
            this.panelSplitLine0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSplitLine0.Location = new System.Drawing.Point(0, 54);
            this.panelSplitLine0.Margin = new System.Windows.Forms.Padding(0);
            this.panelSplitLine0.Name = "panelSplitLine0";
            this.panelSplitLine0.Size = new System.Drawing.Size(1024, 1);
            this.panelSplitLine0.TabIndex = 5;
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.tableLayoutPanelBottom, 0, 3);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelSplitLine0, 0, 1);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTitle, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.tableLayoutPanelMain, 0, 2);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 4;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(1024, 556);
            this.tableLayoutPanelUserRegion.TabIndex = 0;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.ColumnCount = 5;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnSave, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 482);
            this.tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(1024, 74);
            this.tableLayoutPanelBottom.TabIndex = 7;
            this.tableLayoutPanelBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanelBottom_Paint);
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnSave.Location = new System.Drawing.Point(372, 23);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSave.MouseEnterFont = null;
            this.btnSave.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.NotSupportBackgroundImage = null;
            this.btnSave.NotSupportFont = null;
            this.btnSave.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSave.NotSupportLanClientModel = false;
            this.btnSave.NotSupportOfflineModel = false;
            this.btnSave.NotSupportPartialClientModel = false;
            this.btnSave.Selectable = false;
            this.btnSave.Size = new System.Drawing.Size(130, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = SignIn.Framework.Resource.SR.GetResource("确定");
            this.btnSave.AccessibleName = "确定";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(522, 23);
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
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = SignIn.Framework.Resource.SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(247, 250, 249);
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1024, 54);
            this.panelTitle.TabIndex = 6;
            this.panelTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTitle_Paint);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new System.Drawing.Point(18, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(74, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = SignIn.Framework.Resource.SR.GetResource("筛选来宾");
            this.lblTitle.AccessibleName = "筛选来宾";
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelStatus, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelMain, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 55);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1024, 427);
            this.tableLayoutPanelMain.TabIndex = 8;
            // 
            // tableLayoutPanelStatus
            // 
            this.tableLayoutPanelStatus.ColumnCount = 3;
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 510F));
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelStatus.Controls.Add(this.panelPayTime, 0, 2);
            this.tableLayoutPanelStatus.Controls.Add(this.panelPayStatus, 1, 1);
            this.tableLayoutPanelStatus.Controls.Add(this.panelSignInStatus, 0, 1);
            this.tableLayoutPanelStatus.Controls.Add(this.panelSignInTime, 1, 2);
            this.tableLayoutPanelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelStatus.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            this.tableLayoutPanelStatus.RowCount = 3;
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelStatus.Size = new System.Drawing.Size(1024, 124);
            this.tableLayoutPanelStatus.TabIndex = 0;
            this.tableLayoutPanelStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanelStatus_Paint);
            // 
            // panelPayTime
            // 
            this.panelPayTime.Controls.Add(this.rbNotSend);
            this.panelPayTime.Controls.Add(this.rbSend);
            this.panelPayTime.Controls.Add(this.rbSendAll);
            this.panelPayTime.Controls.Add(this.label6);
            this.panelPayTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPayTime.Location = new System.Drawing.Point(0, 69);
            this.panelPayTime.Margin = new System.Windows.Forms.Padding(0);
            this.panelPayTime.Name = "panelPayTime";
            this.panelPayTime.Size = new System.Drawing.Size(500, 55);
            this.panelPayTime.TabIndex = 7;
            // 
            // rbNotSend
            // 
            this.rbNotSend.AutoSize = true;
            this.rbNotSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbNotSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbNotSend.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbNotSend.ForeColor = System.Drawing.Color.FromArgb(255, 144, 0);
            this.rbNotSend.Location = new System.Drawing.Point(297, 3);
            this.rbNotSend.Name = "rbNotSend";
            this.rbNotSend.Size = new System.Drawing.Size(61, 21);
            this.rbNotSend.TabIndex = 49;
            this.rbNotSend.Text = SignIn.Framework.Resource.SR.GetResource("未发送");
            this.rbNotSend.AccessibleName = "未发送";
            this.rbNotSend.UseVisualStyleBackColor = true;
            // 
            // rbSend
            // 
            this.rbSend.AutoSize = true;
            this.rbSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSend.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSend.ForeColor = System.Drawing.Color.FromArgb(79, 193, 129);
            this.rbSend.Location = new System.Drawing.Point(200, 3);
            this.rbSend.Name = "rbSend";
            this.rbSend.Size = new System.Drawing.Size(61, 21);
            this.rbSend.TabIndex = 48;
            this.rbSend.Text = SignIn.Framework.Resource.SR.GetResource("已发送");
            this.rbSend.AccessibleName = "已发送";
            this.rbSend.UseVisualStyleBackColor = true;
            // 
            // rbSendAll
            // 
            this.rbSendAll.AutoSize = true;
            this.rbSendAll.Checked = true;
            this.rbSendAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSendAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSendAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSendAll.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbSendAll.Location = new System.Drawing.Point(115, 3);
            this.rbSendAll.Name = "rbSendAll";
            this.rbSendAll.Size = new System.Drawing.Size(49, 21);
            this.rbSendAll.TabIndex = 47;
            this.rbSendAll.TabStop = true;
            this.rbSendAll.Text = SignIn.Framework.Resource.SR.GetResource("全部");
            this.rbSendAll.AccessibleName = "全部";
            this.rbSendAll.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label6.Location = new System.Drawing.Point(18, 3);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 19);
            this.label6.TabIndex = 46;
            this.label6.Text = SignIn.Framework.Resource.SR.GetResource("发送电子票");
            this.label6.AccessibleName = "发送电子票";
            // 
            // panelPayStatus
            // 
            this.panelPayStatus.Controls.Add(this.rbPayNo);
            this.panelPayStatus.Controls.Add(this.rbPayYes);
            this.panelPayStatus.Controls.Add(this.rbPayAll);
            this.panelPayStatus.Controls.Add(this.label2);
            this.panelPayStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPayStatus.Location = new System.Drawing.Point(500, 4);
            this.panelPayStatus.Margin = new System.Windows.Forms.Padding(0);
            this.panelPayStatus.Name = "panelPayStatus";
            this.panelPayStatus.Size = new System.Drawing.Size(510, 65);
            this.panelPayStatus.TabIndex = 3;
            // 
            // rbPayNo
            // 
            this.rbPayNo.AutoSize = true;
            this.rbPayNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbPayNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbPayNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbPayNo.ForeColor = System.Drawing.Color.FromArgb(255, 144, 0);
            this.rbPayNo.Location = new System.Drawing.Point(283, 23);
            this.rbPayNo.Name = "rbPayNo";
            this.rbPayNo.Size = new System.Drawing.Size(61, 21);
            this.rbPayNo.TabIndex = 41;
            this.rbPayNo.Text = SignIn.Framework.Resource.SR.GetResource("未支付");
            this.rbPayNo.AccessibleName = "未支付";
            this.rbPayNo.UseVisualStyleBackColor = true;
            // 
            // rbPayYes
            // 
            this.rbPayYes.AutoSize = true;
            this.rbPayYes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbPayYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbPayYes.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbPayYes.ForeColor = System.Drawing.Color.FromArgb(79, 193, 129);
            this.rbPayYes.Location = new System.Drawing.Point(186, 23);
            this.rbPayYes.Name = "rbPayYes";
            this.rbPayYes.Size = new System.Drawing.Size(61, 21);
            this.rbPayYes.TabIndex = 40;
            this.rbPayYes.Text = SignIn.Framework.Resource.SR.GetResource("已支付");
            this.rbPayYes.AccessibleName = "已支付";
            this.rbPayYes.UseVisualStyleBackColor = true;
            // 
            // rbPayAll
            // 
            this.rbPayAll.AutoSize = true;
            this.rbPayAll.Checked = true;
            this.rbPayAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbPayAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbPayAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbPayAll.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbPayAll.Location = new System.Drawing.Point(101, 23);
            this.rbPayAll.Name = "rbPayAll";
            this.rbPayAll.Size = new System.Drawing.Size(49, 21);
            this.rbPayAll.TabIndex = 39;
            this.rbPayAll.TabStop = true;
            this.rbPayAll.Text = SignIn.Framework.Resource.SR.GetResource("全部");
            this.rbPayAll.AccessibleName = "全部";
            this.rbPayAll.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label2.Location = new System.Drawing.Point(4, 23);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 19);
            this.label2.TabIndex = 38;
            this.label2.Text = SignIn.Framework.Resource.SR.GetResource("支付状态");
            this.label2.AccessibleName = "支付状态";
            // 
            // panelSignInStatus
            // 
            this.panelSignInStatus.Controls.Add(this.rbSignInNo);
            this.panelSignInStatus.Controls.Add(this.rbSignInYes);
            this.panelSignInStatus.Controls.Add(this.rbSignInAll);
            this.panelSignInStatus.Controls.Add(this.label1);
            this.panelSignInStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSignInStatus.Location = new System.Drawing.Point(0, 4);
            this.panelSignInStatus.Margin = new System.Windows.Forms.Padding(0);
            this.panelSignInStatus.Name = "panelSignInStatus";
            this.panelSignInStatus.Size = new System.Drawing.Size(500, 65);
            this.panelSignInStatus.TabIndex = 0;
            // 
            // rbSignInNo
            // 
            this.rbSignInNo.AutoSize = true;
            this.rbSignInNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSignInNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSignInNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSignInNo.ForeColor = System.Drawing.Color.FromArgb(255, 144, 0);
            this.rbSignInNo.Location = new System.Drawing.Point(297, 23);
            this.rbSignInNo.Name = "rbSignInNo";
            this.rbSignInNo.Size = new System.Drawing.Size(61, 21);
            this.rbSignInNo.TabIndex = 41;
            this.rbSignInNo.Text = SignIn.Framework.Resource.SR.GetResource("未签到");
            this.rbSignInNo.AccessibleName = "未签到";
            this.rbSignInNo.UseVisualStyleBackColor = true;
            // 
            // rbSignInYes
            // 
            this.rbSignInYes.AutoSize = true;
            this.rbSignInYes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSignInYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSignInYes.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSignInYes.ForeColor = System.Drawing.Color.FromArgb(79, 193, 129);
            this.rbSignInYes.Location = new System.Drawing.Point(200, 23);
            this.rbSignInYes.Name = "rbSignInYes";
            this.rbSignInYes.Size = new System.Drawing.Size(61, 21);
            this.rbSignInYes.TabIndex = 40;
            this.rbSignInYes.Text = SignIn.Framework.Resource.SR.GetResource("已签到");
            this.rbSignInYes.AccessibleName = "已签到";
            this.rbSignInYes.UseVisualStyleBackColor = true;
            this.rbSignInYes.CheckedChanged += new System.EventHandler(this.rbSignInYes_CheckedChanged);
            // 
            // rbSignInAll
            // 
            this.rbSignInAll.AutoSize = true;
            this.rbSignInAll.Checked = true;
            this.rbSignInAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSignInAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSignInAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSignInAll.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbSignInAll.Location = new System.Drawing.Point(115, 23);
            this.rbSignInAll.Name = "rbSignInAll";
            this.rbSignInAll.Size = new System.Drawing.Size(49, 21);
            this.rbSignInAll.TabIndex = 39;
            this.rbSignInAll.TabStop = true;
            this.rbSignInAll.Text = SignIn.Framework.Resource.SR.GetResource("全部");
            this.rbSignInAll.AccessibleName = "全部";
            this.rbSignInAll.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label1.Location = new System.Drawing.Point(18, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 19);
            this.label1.TabIndex = 38;
            this.label1.Text = SignIn.Framework.Resource.SR.GetResource("签到状态");
            this.label1.AccessibleName = "签到状态";
            // 
            // panelSignInTime
            // 
            this.panelSignInTime.Controls.Add(this.dtpSignInEndTime);
            this.panelSignInTime.Controls.Add(this.label5);
            this.panelSignInTime.Controls.Add(this.rbSignInTimeSelect);
            this.panelSignInTime.Controls.Add(this.dtpSignInStartTime);
            this.panelSignInTime.Controls.Add(this.rbSignInTimeAll);
            this.panelSignInTime.Controls.Add(this.label3);
            this.panelSignInTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSignInTime.Location = new System.Drawing.Point(500, 69);
            this.panelSignInTime.Margin = new System.Windows.Forms.Padding(0);
            this.panelSignInTime.Name = "panelSignInTime";
            this.panelSignInTime.Size = new System.Drawing.Size(510, 55);
            this.panelSignInTime.TabIndex = 5;
            // 
            // dtpSignInEndTime
            // 
            this.dtpSignInEndTime.CalendarForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInEndTime.CalendarTitleForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInEndTime.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpSignInEndTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpSignInEndTime.Enabled = false;
            this.dtpSignInEndTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpSignInEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSignInEndTime.Location = new System.Drawing.Point(363, 3);
            this.dtpSignInEndTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtpSignInEndTime.Name = "dtpSignInEndTime";
            this.dtpSignInEndTime.Size = new System.Drawing.Size(138, 23);
            this.dtpSignInEndTime.TabIndex = 45;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label5.Location = new System.Drawing.Point(344, 6);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 17);
            this.label5.TabIndex = 44;
            this.label5.Text = SignIn.Framework.Resource.SR.GetResource("至");
            this.label5.AccessibleName = "至";
            // 
            // rbSignInTimeSelect
            // 
            this.rbSignInTimeSelect.AutoSize = true;
            this.rbSignInTimeSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSignInTimeSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSignInTimeSelect.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSignInTimeSelect.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbSignInTimeSelect.Location = new System.Drawing.Point(186, 7);
            this.rbSignInTimeSelect.Name = "rbSignInTimeSelect";
            this.rbSignInTimeSelect.Size = new System.Drawing.Size(13, 12);
            this.rbSignInTimeSelect.TabIndex = 42;
            this.rbSignInTimeSelect.UseVisualStyleBackColor = true;
            // 
            // dtpSignInStartTime
            // 
            this.dtpSignInStartTime.CalendarForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInStartTime.CalendarTitleForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dtpSignInStartTime.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtpSignInStartTime.Enabled = false;
            this.dtpSignInStartTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtpSignInStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSignInStartTime.Location = new System.Drawing.Point(205, 3);
            this.dtpSignInStartTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtpSignInStartTime.Name = "dtpSignInStartTime";
            this.dtpSignInStartTime.Size = new System.Drawing.Size(138, 23);
            this.dtpSignInStartTime.TabIndex = 40;
            // 
            // rbSignInTimeAll
            // 
            this.rbSignInTimeAll.AutoSize = true;
            this.rbSignInTimeAll.Checked = true;
            this.rbSignInTimeAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSignInTimeAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSignInTimeAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSignInTimeAll.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbSignInTimeAll.Location = new System.Drawing.Point(101, 3);
            this.rbSignInTimeAll.Name = "rbSignInTimeAll";
            this.rbSignInTimeAll.Size = new System.Drawing.Size(49, 21);
            this.rbSignInTimeAll.TabIndex = 39;
            this.rbSignInTimeAll.TabStop = true;
            this.rbSignInTimeAll.Text = SignIn.Framework.Resource.SR.GetResource("全部");
            this.rbSignInTimeAll.AccessibleName = "全部";
            this.rbSignInTimeAll.UseVisualStyleBackColor = true;
            this.rbSignInTimeAll.CheckedChanged += new System.EventHandler(this.rbSignInTimeAll_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label3.Location = new System.Drawing.Point(4, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 19);
            this.label3.TabIndex = 38;
            this.label3.Text = SignIn.Framework.Resource.SR.GetResource("签到时间");
            this.label3.AccessibleName = "签到时间";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.panelContainer);
            this.panelMain.Controls.Add(this.label7);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 124);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1024, 303);
            this.panelMain.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.label4.Location = new System.Drawing.Point(75, 25);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(173, 19);
            this.label4.TabIndex = 41;
            this.label4.Text = SignIn.Framework.Resource.SR.GetResource("(与上述条件是“且”的关系)");
            this.label4.AccessibleName = "(与上述条件是“且”的关系)";
            // 
            // panelContainer
            // 
            this.panelContainer.AutoScroll = true;
            this.panelContainer.Location = new System.Drawing.Point(0, 60);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(1024, 243);
            this.panelContainer.TabIndex = 40;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label7.Location = new System.Drawing.Point(18, 25);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 19);
            this.label7.TabIndex = 39;
            this.label7.Text = SignIn.Framework.Resource.SR.GetResource("其他条件");
            this.label7.AccessibleName = "其他条件";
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
            this.lblNavInfo.Text = "主页 > 演示活动 > 筛选来宾";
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
            // panelNavigation
            // 
            this.panelNavigation.BackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.panelNavigation.Controls.Add(this.tableLayoutPanelTop);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNavigation.Location = new System.Drawing.Point(0, 0);
            this.panelNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(1024, 48);
            this.panelNavigation.TabIndex = 2;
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
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // UcSearchConditionBuilder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSearchConditionBuilder";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcBuildSearchCondition_Load);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelStatus.ResumeLayout(false);
            this.panelPayTime.ResumeLayout(false);
            this.panelPayTime.PerformLayout();
            this.panelPayStatus.ResumeLayout(false);
            this.panelPayStatus.PerformLayout();
            this.panelSignInStatus.ResumeLayout(false);
            this.panelSignInStatus.PerformLayout();
            this.panelSignInTime.ResumeLayout(false);
            this.panelSignInTime.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelSubControlContainer.ResumeLayout(false);
            this.tableLayoutPanelBackButton.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelNavigation.ResumeLayout(false);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel panelSplitLine0;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelSubControlContainer;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnGoBack;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBackButton;
        private System.Windows.Forms.Label lblNavInfo;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnSave;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus;
        private System.Windows.Forms.Panel panelSignInStatus;
        private System.Windows.Forms.RadioButton rbSignInYes;
        private System.Windows.Forms.RadioButton rbSignInAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbSignInNo;
        private System.Windows.Forms.Panel panelPayStatus;
        private System.Windows.Forms.RadioButton rbPayNo;
        private System.Windows.Forms.RadioButton rbPayYes;
        private System.Windows.Forms.RadioButton rbPayAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Panel panelPayTime;
        private System.Windows.Forms.RadioButton rbSendAll;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelSignInTime;
        private System.Windows.Forms.DateTimePicker dtpSignInEndTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbSignInTimeSelect;
        private System.Windows.Forms.DateTimePicker dtpSignInStartTime;
        private System.Windows.Forms.RadioButton rbSignInTimeAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbNotSend;
        private System.Windows.Forms.RadioButton rbSend;
        private System.Windows.Forms.Label label4;
    }
}
