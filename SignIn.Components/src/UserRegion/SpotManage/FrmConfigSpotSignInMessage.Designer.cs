using SignIn.Common.Enums;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.SpotManage
{
    partial class FrmConfigSpotSignInMessage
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tablePanelBottom = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnEnter = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new SignIn.Components.BaseControls.NoFoucsButton();
            this.panel1 = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.btnEditNotPayMessage = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.lblNotPayMessage = new System.Windows.Forms.Label();
            this.picHelpShowNotPayMessage = new System.Windows.Forms.PictureBox();
            this.cbShowNotPayMessage = new System.Windows.Forms.CheckBox();
            this.panel2 = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.btnEditUserDefineMessage = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.lblUserDefineMessage = new System.Windows.Forms.Label();
            this.picHelpShowUserDefineMessage = new System.Windows.Forms.PictureBox();
            this.cbShowUserDefineMessage = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelAll.SuspendLayout();
            this.tablePanelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowNotPayMessage)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowUserDefineMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tablePanelBottom, 0, 3);
            this.tableLayoutPanelAll.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 4;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(630, 350);
            this.tableLayoutPanelAll.TabIndex = 3;
            // 
            // tablePanelBottom
            // 
            this.tablePanelBottom.BackColor = System.Drawing.Color.Transparent;
            this.tablePanelBottom.BorderType = BorderType.Top;
            this.tablePanelBottom.ColumnCount = 5;
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.Controls.Add(this.btnEnter, 1, 1);
            this.tablePanelBottom.Controls.Add(this.btnCancel, 3, 1);
            this.tablePanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelBottom.Location = new System.Drawing.Point(0, 252);
            this.tablePanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanelBottom.Name = "tablePanelBottom";
            this.tablePanelBottom.RowCount = 3;
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.Size = new System.Drawing.Size(630, 98);
            this.tablePanelBottom.TabIndex = 5;
            // 
            // btnEnter
            // 
            this.btnEnter.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnEnter.Location = new System.Drawing.Point(175, 35);
            this.btnEnter.Margin = new System.Windows.Forms.Padding(0);
            this.btnEnter.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnEnter.MouseEnterFont = null;
            this.btnEnter.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.NotSupportBackgroundImage = null;
            this.btnEnter.NotSupportFont = null;
            this.btnEnter.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnEnter.NotSupportLanClientModel = false;
            this.btnEnter.NotSupportOfflineModel = false;
            this.btnEnter.NotSupportPartialClientModel = false;
            this.btnEnter.Selectable = false;
            this.btnEnter.Size = new System.Drawing.Size(130, 28);
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = SR.GetResource("确定");
            this.btnEnter.AccessibleName = "确定";
            this.btnEnter.ToolTipText = null;
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(325, 35);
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
            this.btnCancel.Text = SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Display_Topbg;
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(630, 36);
            this.panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(129, 19);
            this.lblTitle.TabIndex = 10002;
            this.lblTitle.Text = SR.GetResource("签到后提示语设置");
            this.lblTitle.AccessibleName = "签到后提示语设置";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::SignIn.Components.Properties.Resources.btnClose;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(596, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.TabIndex = 10001;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panel1
            // 
            this.panel1.BorderType = BorderType.Top;
            this.panel1.Controls.Add(this.btnEditNotPayMessage);
            this.panel1.Controls.Add(this.lblNotPayMessage);
            this.panel1.Controls.Add(this.picHelpShowNotPayMessage);
            this.panel1.Controls.Add(this.cbShowNotPayMessage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 36);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 108);
            this.panel1.TabIndex = 1;
            // 
            // btnEditNotPayMessage
            // 
            this.btnEditNotPayMessage.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Message_Edit;
            this.btnEditNotPayMessage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEditNotPayMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditNotPayMessage.FlatAppearance.BorderSize = 0;
            this.btnEditNotPayMessage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEditNotPayMessage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEditNotPayMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditNotPayMessage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEditNotPayMessage.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnEditNotPayMessage.Location = new System.Drawing.Point(581, 60);
            this.btnEditNotPayMessage.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditNotPayMessage.MouseEnterBackgroundImage = null;
            this.btnEditNotPayMessage.MouseEnterFont = null;
            this.btnEditNotPayMessage.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnEditNotPayMessage.Name = "btnEditNotPayMessage";
            this.btnEditNotPayMessage.NotSupportBackgroundImage = null;
            this.btnEditNotPayMessage.NotSupportFont = null;
            this.btnEditNotPayMessage.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnEditNotPayMessage.NotSupportLanClientModel = false;
            this.btnEditNotPayMessage.NotSupportOfflineModel = false;
            this.btnEditNotPayMessage.NotSupportPartialClientModel = false;
            this.btnEditNotPayMessage.Selectable = false;
            this.btnEditNotPayMessage.Size = new System.Drawing.Size(18, 18);
            this.btnEditNotPayMessage.TabIndex = 47;
            this.toolTip.SetToolTip(this.btnEditNotPayMessage, SR.GetResource("点击编辑参会者未支付提示信息"));
            this.btnEditNotPayMessage.ToolTipText = null;
            this.btnEditNotPayMessage.UseVisualStyleBackColor = true;
            this.btnEditNotPayMessage.Visible = false;
            this.btnEditNotPayMessage.Click += new System.EventHandler(this.btnEditNotPayMessage_Click);
            // 
            // lblNotPayMessage
            // 
            this.lblNotPayMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNotPayMessage.BackColor = System.Drawing.SystemColors.Control;
            this.lblNotPayMessage.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNotPayMessage.ForeColor = System.Drawing.Color.Silver;
            this.lblNotPayMessage.Location = new System.Drawing.Point(36, 50);
            this.lblNotPayMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblNotPayMessage.Name = "lblNotPayMessage";
            this.lblNotPayMessage.Size = new System.Drawing.Size(529, 38);
            this.lblNotPayMessage.TabIndex = 46;
            this.lblNotPayMessage.Text = SR.GetResource("参会来宾 [ 张三 ] 尚未付款！");
            this.lblNotPayMessage.AccessibleName = "参会来宾 [ 张三 ] 尚未付款！";
            this.lblNotPayMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picHelpShowNotPayMessage
            // 
            this.picHelpShowNotPayMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHelpShowNotPayMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.picHelpShowNotPayMessage.Image = global::SignIn.Components.Properties.Resources.Spot_MessageHelp;
            this.picHelpShowNotPayMessage.Location = new System.Drawing.Point(218, 22);
            this.picHelpShowNotPayMessage.Margin = new System.Windows.Forms.Padding(0);
            this.picHelpShowNotPayMessage.Name = "picHelpShowNotPayMessage";
            this.picHelpShowNotPayMessage.Size = new System.Drawing.Size(15, 15);
            this.picHelpShowNotPayMessage.TabIndex = 45;
            this.picHelpShowNotPayMessage.TabStop = false;
            this.toolTip.SetToolTip(this.picHelpShowNotPayMessage, SR.GetResource("描述：\r\n启用后，当来宾信息【是否支付】为“否”时，将弹出该项提示。\r\n（注：当会议为收费会议时有效）"));
            // 
            // cbShowNotPayMessage
            // 
            this.cbShowNotPayMessage.AutoSize = true;
            this.cbShowNotPayMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbShowNotPayMessage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbShowNotPayMessage.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbShowNotPayMessage.Location = new System.Drawing.Point(40, 17);
            this.cbShowNotPayMessage.Margin = new System.Windows.Forms.Padding(0);
            this.cbShowNotPayMessage.Name = "cbShowNotPayMessage";
            this.cbShowNotPayMessage.Size = new System.Drawing.Size(179, 24);
            this.cbShowNotPayMessage.TabIndex = 44;
            this.cbShowNotPayMessage.Text = SR.GetResource("开启参会来宾未支付提示");
            this.cbShowNotPayMessage.AccessibleName = "开启参会来宾未支付提示";
            this.cbShowNotPayMessage.UseVisualStyleBackColor = true;
            this.cbShowNotPayMessage.CheckedChanged += new System.EventHandler(this.cbShowNotPayMessage_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BorderType = BorderType.Top;
            this.panel2.Controls.Add(this.btnEditUserDefineMessage);
            this.panel2.Controls.Add(this.lblUserDefineMessage);
            this.panel2.Controls.Add(this.picHelpShowUserDefineMessage);
            this.panel2.Controls.Add(this.cbShowUserDefineMessage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 144);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(630, 108);
            this.panel2.TabIndex = 2;
            // 
            // btnEditUserDefineMessage
            // 
            this.btnEditUserDefineMessage.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Message_Edit;
            this.btnEditUserDefineMessage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEditUserDefineMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEditUserDefineMessage.FlatAppearance.BorderSize = 0;
            this.btnEditUserDefineMessage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEditUserDefineMessage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEditUserDefineMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditUserDefineMessage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEditUserDefineMessage.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnEditUserDefineMessage.Location = new System.Drawing.Point(581, 62);
            this.btnEditUserDefineMessage.Margin = new System.Windows.Forms.Padding(0);
            this.btnEditUserDefineMessage.MouseEnterBackgroundImage = null;
            this.btnEditUserDefineMessage.MouseEnterFont = null;
            this.btnEditUserDefineMessage.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnEditUserDefineMessage.Name = "btnEditUserDefineMessage";
            this.btnEditUserDefineMessage.NotSupportBackgroundImage = null;
            this.btnEditUserDefineMessage.NotSupportFont = null;
            this.btnEditUserDefineMessage.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnEditUserDefineMessage.NotSupportLanClientModel = false;
            this.btnEditUserDefineMessage.NotSupportOfflineModel = false;
            this.btnEditUserDefineMessage.NotSupportPartialClientModel = false;
            this.btnEditUserDefineMessage.Selectable = false;
            this.btnEditUserDefineMessage.Size = new System.Drawing.Size(18, 18);
            this.btnEditUserDefineMessage.TabIndex = 51;
            this.toolTip.SetToolTip(this.btnEditUserDefineMessage, SR.GetResource("点击编辑自定义提示信息"));
            this.btnEditUserDefineMessage.ToolTipText = null;
            this.btnEditUserDefineMessage.UseVisualStyleBackColor = true;
            this.btnEditUserDefineMessage.Visible = false;
            this.btnEditUserDefineMessage.Click += new System.EventHandler(this.btnEditUserDefineMessage_Click);
            // 
            // lblUserDefineMessage
            // 
            this.lblUserDefineMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUserDefineMessage.BackColor = System.Drawing.SystemColors.Control;
            this.lblUserDefineMessage.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserDefineMessage.ForeColor = System.Drawing.Color.Silver;
            this.lblUserDefineMessage.Location = new System.Drawing.Point(36, 52);
            this.lblUserDefineMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblUserDefineMessage.Name = "lblUserDefineMessage";
            this.lblUserDefineMessage.Size = new System.Drawing.Size(529, 38);
            this.lblUserDefineMessage.TabIndex = 50;
            this.lblUserDefineMessage.Text = SR.GetResource("请设置自定提示内容");
            this.lblUserDefineMessage.AccessibleName = "请设置自定提示内容";
            this.lblUserDefineMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picHelpShowUserDefineMessage
            // 
            this.picHelpShowUserDefineMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHelpShowUserDefineMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.picHelpShowUserDefineMessage.Image = global::SignIn.Components.Properties.Resources.Spot_MessageHelp;
            this.picHelpShowUserDefineMessage.Location = new System.Drawing.Point(163, 25);
            this.picHelpShowUserDefineMessage.Margin = new System.Windows.Forms.Padding(0);
            this.picHelpShowUserDefineMessage.Name = "picHelpShowUserDefineMessage";
            this.picHelpShowUserDefineMessage.Size = new System.Drawing.Size(15, 15);
            this.picHelpShowUserDefineMessage.TabIndex = 49;
            this.picHelpShowUserDefineMessage.TabStop = false;
            this.toolTip.SetToolTip(this.picHelpShowUserDefineMessage, SR.GetResource("描述：\r\n启用后，每个来宾签到后，都将弹出自定义提示内容"));
            // 
            // cbShowUserDefineMessage
            // 
            this.cbShowUserDefineMessage.AutoSize = true;
            this.cbShowUserDefineMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbShowUserDefineMessage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbShowUserDefineMessage.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbShowUserDefineMessage.Location = new System.Drawing.Point(40, 19);
            this.cbShowUserDefineMessage.Margin = new System.Windows.Forms.Padding(0);
            this.cbShowUserDefineMessage.Name = "cbShowUserDefineMessage";
            this.cbShowUserDefineMessage.Size = new System.Drawing.Size(123, 24);
            this.cbShowUserDefineMessage.TabIndex = 48;
            this.cbShowUserDefineMessage.Text = SR.GetResource("开启自定义提示");
            this.cbShowUserDefineMessage.AccessibleName = "开启自定义提示";
            this.cbShowUserDefineMessage.UseVisualStyleBackColor = true;
            this.cbShowUserDefineMessage.CheckedChanged += new System.EventHandler(this.cbShowUserDefineMessage_CheckedChanged);
            // 
            // FrmConfigSpotSignInMessage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(630, 350);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfigSpotSignInMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmSpotLoginQrCodeView_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tablePanelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowNotPayMessage)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowUserDefineMessage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblTitle;
        private SignIn.Components.BaseControls.NoFoucsButton btnClose;
        private System.Windows.Forms.ToolTip toolTip;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panel1;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panel2;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tablePanelBottom;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnEnter;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.PictureBox picHelpShowNotPayMessage;
        private System.Windows.Forms.CheckBox cbShowNotPayMessage;
        private System.Windows.Forms.Label lblNotPayMessage;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnEditNotPayMessage;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnEditUserDefineMessage;
        private System.Windows.Forms.Label lblUserDefineMessage;
        private System.Windows.Forms.PictureBox picHelpShowUserDefineMessage;
        private System.Windows.Forms.CheckBox cbShowUserDefineMessage;
    }
}
