namespace SignIn.ExternalScreen
{
    partial class FrmMaintainSpotInfo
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
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelSpot = new System.Windows.Forms.Panel();
            this.cbWxSignIn = new SignIn.Components.BaseControls.ComboBoxEx();
            this.cbEnableWxSignIn = new System.Windows.Forms.CheckBox();
            this.cbSpots = new SignIn.Components.BaseControls.ComboBoxEx();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnEnter = new MouseEnterStyleExButton();
            this.btnCancel = new MouseEnterStyleExButton();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelSpot.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelSpot, 0, 1);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 3;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(500, 320);
            this.tableLayoutPanelUserRegion.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnEnter, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 242);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(500, 78);
            this.tableLayoutPanel2.TabIndex = 5;
            this.tableLayoutPanel2.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel2_Paint);
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(500, 54);
            this.panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new System.Drawing.Point(31, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(123, 30);
            this.lblTitle.TabIndex = 10002;
            this.lblTitle.Text = SignIn.Framework.Resource.SR.GetResource("选择签到点");
            this.lblTitle.AccessibleName = "选择签到点";
            // 
            // panelSpot
            // 
            this.panelSpot.BackColor = System.Drawing.Color.Transparent;
            this.panelSpot.Controls.Add(this.cbWxSignIn);
            this.panelSpot.Controls.Add(this.cbEnableWxSignIn);
            this.panelSpot.Controls.Add(this.cbSpots);
            this.panelSpot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSpot.Location = new System.Drawing.Point(0, 54);
            this.panelSpot.Margin = new System.Windows.Forms.Padding(0);
            this.panelSpot.Name = "panelSpot";
            this.panelSpot.Size = new System.Drawing.Size(500, 188);
            this.panelSpot.TabIndex = 2;
            this.panelSpot.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            // 
            // cbWxSignIn
            // 
            this.cbWxSignIn.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbWxSignIn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbWxSignIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWxSignIn.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbWxSignIn.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbWxSignIn.FormattingEnabled = true;
            this.cbWxSignIn.ItemHeight = 54;
            this.cbWxSignIn.Location = new System.Drawing.Point(60, 145);
            this.cbWxSignIn.Margin = new System.Windows.Forms.Padding(0);
            this.cbWxSignIn.Name = "cbWxSignIn";
            this.cbWxSignIn.Size = new System.Drawing.Size(380, 60);
            this.cbWxSignIn.TabIndex = 21;
            this.cbWxSignIn.Visible = false;
            // 
            // cbEnableWxSignIn
            // 
            this.cbEnableWxSignIn.AutoSize = true;
            this.cbEnableWxSignIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbEnableWxSignIn.FlatAppearance.BorderSize = 0;
            this.cbEnableWxSignIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cbEnableWxSignIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cbEnableWxSignIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbEnableWxSignIn.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbEnableWxSignIn.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbEnableWxSignIn.Location = new System.Drawing.Point(60, 108);
            this.cbEnableWxSignIn.Margin = new System.Windows.Forms.Padding(0);
            this.cbEnableWxSignIn.Name = "cbEnableWxSignIn";
            this.cbEnableWxSignIn.Size = new System.Drawing.Size(165, 24);
            this.cbEnableWxSignIn.TabIndex = 20;
            this.cbEnableWxSignIn.Text = SignIn.Framework.Resource.SR.GetResource("开启微信扫码自助签到");
            this.cbEnableWxSignIn.AccessibleName = "开启微信扫码自助签到";
            this.cbEnableWxSignIn.UseVisualStyleBackColor = true;
            this.cbEnableWxSignIn.Visible = false;
            // 
            // cbSpots
            // 
            this.cbSpots.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbSpots.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSpots.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpots.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSpots.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSpots.FormattingEnabled = true;
            this.cbSpots.ItemHeight = 54;
            this.cbSpots.Location = new System.Drawing.Point(60, 35);
            this.cbSpots.Margin = new System.Windows.Forms.Padding(0);
            this.cbSpots.Name = "cbSpots";
            this.cbSpots.Size = new System.Drawing.Size(380, 60);
            this.cbSpots.TabIndex = 19;
            this.cbSpots.SelectedIndexChanged += new System.EventHandler(this.cbSpots_SelectedIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::SignIn.ExternalScreen.Properties.Resources.aaa_03;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(452, 10);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(36, 36);
            this.btnClose.TabIndex = 10001;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnEnter
            // 
            this.btnEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnEnter.BackgroundImage = global::SignIn.ExternalScreen.Properties.Resources.btn;
            this.btnEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEnter.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.btnEnter.Location = new System.Drawing.Point(100, 16);
            this.btnEnter.Margin = new System.Windows.Forms.Padding(0);
            this.btnEnter.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.btnEnter.MouseEnterBackgroundImage = global::SignIn.ExternalScreen.Properties.Resources.btn_over;
            this.btnEnter.MouseEnterFont = null;
            this.btnEnter.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(140, 45);
            this.btnEnter.TabIndex = 0;
            this.btnEnter.Text = SignIn.Framework.Resource.SR.GetResource("确定");
            this.btnEnter.AccessibleName = "确定";
            this.btnEnter.ToolTipText = null;
            this.btnEnter.UseVisualStyleBackColor = false;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::SignIn.ExternalScreen.Properties.Resources.btn;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.btnCancel.Location = new System.Drawing.Point(260, 16);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.btnCancel.MouseEnterBackgroundImage = global::SignIn.ExternalScreen.Properties.Resources.btn_over;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 45);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = SignIn.Framework.Resource.SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmMaintainSpotInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 320);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelUserRegion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMaintainSpotInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.Load += new System.EventHandler(this.FrmMaintainSpotInfo_Load);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelSpot.ResumeLayout(false);
            this.panelSpot.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelSpot;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private MouseEnterStyleExButton btnEnter;
        private MouseEnterStyleExButton btnCancel;
        private SignIn.Components.BaseControls.ComboBoxEx cbSpots;
        private System.Windows.Forms.CheckBox cbEnableWxSignIn;
        private SignIn.Components.BaseControls.ComboBoxEx cbWxSignIn;
    }
}
