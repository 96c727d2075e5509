namespace ExpApp.V2
{
    partial class FrmMain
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labVer = new System.Windows.Forms.Label();
            this.panelTools = new System.Windows.Forms.Panel();
            this.btnSignInSetting = new System.Windows.Forms.Button();
            this.btnTopShrink = new System.Windows.Forms.Button();
            this.btnWelcomeSrc = new System.Windows.Forms.Button();
            this.btnSignInResultSetting = new System.Windows.Forms.Button();
            this.btnSyncConfig = new System.Windows.Forms.Button();
            this.btnReview = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.monitorOwnerProcessTimer = new System.Windows.Forms.Timer(this.components);
            this.panelCantUse = new System.Windows.Forms.Panel();
            this.panelShowProgress = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSaoma = new System.Windows.Forms.Button();
            this.btnSrcWel = new System.Windows.Forms.Button();
            this.btnJianPan = new System.Windows.Forms.Button();
            this.tableLayoutPanelMenu = new System.Windows.Forms.TableLayoutPanel();
            this.btnScanQrcodeSetting = new System.Windows.Forms.Button();
            this.btnKeyboardSetting = new System.Windows.Forms.Button();
            this.timerHideMenu = new System.Windows.Forms.Timer(this.components);
            this.btnStopPreview = new System.Windows.Forms.Button();
            this.tbSignInInput = new System.Windows.Forms.TextBox();
            this.timerFoucs = new System.Windows.Forms.Timer(this.components);
            this.panelTools.SuspendLayout();
            this.panelShowProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // labVer
            // 
            this.labVer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labVer.AutoSize = true;
            this.labVer.BackColor = System.Drawing.Color.Transparent;
            this.labVer.Location = new System.Drawing.Point(961, 514);
            this.labVer.Name = "labVer";
            this.labVer.Size = new System.Drawing.Size(0, 12);
            this.labVer.TabIndex = 14;
            // 
            // panelTools
            // 
            this.panelTools.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelTools.BackColor = System.Drawing.Color.Transparent;
            this.panelTools.Controls.Add(this.btnSignInSetting);
            this.panelTools.Controls.Add(this.btnTopShrink);
            this.panelTools.Controls.Add(this.btnWelcomeSrc);
            this.panelTools.Controls.Add(this.btnSignInResultSetting);
            this.panelTools.Controls.Add(this.btnSyncConfig);
            this.panelTools.Controls.Add(this.btnReview);
            this.panelTools.Controls.Add(this.btnSave);
            this.panelTools.Controls.Add(this.btnClose);
            this.panelTools.Location = new System.Drawing.Point(270, 0);
            this.panelTools.Margin = new System.Windows.Forms.Padding(0);
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(712, 128);
            this.panelTools.TabIndex = 12;
            this.panelTools.Visible = false;
            // 
            // btnSignInSetting
            // 
            this.btnSignInSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnSignInSetting.BackgroundImage = global::ExpApp.Properties.Resources.btnSignInSetting;
            this.btnSignInSetting.FlatAppearance.BorderSize = 0;
            this.btnSignInSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnSignInSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignInSetting.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSignInSetting.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSignInSetting.Location = new System.Drawing.Point(102, 41);
            this.btnSignInSetting.Margin = new System.Windows.Forms.Padding(0);
            this.btnSignInSetting.Name = "btnSignInSetting";
            this.btnSignInSetting.Size = new System.Drawing.Size(102, 87);
            this.btnSignInSetting.TabIndex = 13;
            this.btnSignInSetting.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSignInSetting.UseVisualStyleBackColor = false;
            this.btnSignInSetting.Click += new System.EventHandler(this.btnSignInSetting_Click);
            this.btnSignInSetting.MouseEnter += new System.EventHandler(this.btnSignInSetting_MouseEnter);
            this.btnSignInSetting.MouseLeave += new System.EventHandler(this.btnSignInSetting_MouseLeave);
            // 
            // btnTopShrink
            // 
            this.btnTopShrink.BackColor = System.Drawing.Color.Transparent;
            this.btnTopShrink.BackgroundImage = global::ExpApp.Properties.Resources.btnTopShrink;
            this.btnTopShrink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTopShrink.FlatAppearance.BorderSize = 0;
            this.btnTopShrink.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnTopShrink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopShrink.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTopShrink.Image = global::ExpApp.Properties.Resources.btnTopShrinkIcon1;
            this.btnTopShrink.Location = new System.Drawing.Point(0, 0);
            this.btnTopShrink.Margin = new System.Windows.Forms.Padding(0);
            this.btnTopShrink.Name = "btnTopShrink";
            this.btnTopShrink.Size = new System.Drawing.Size(712, 41);
            this.btnTopShrink.TabIndex = 12;
            this.btnTopShrink.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTopShrink.UseVisualStyleBackColor = false;
            this.btnTopShrink.Click += new System.EventHandler(this.btnTopShrink_Click);
            // 
            // btnWelcomeSrc
            // 
            this.btnWelcomeSrc.BackColor = System.Drawing.Color.Transparent;
            this.btnWelcomeSrc.BackgroundImage = global::ExpApp.Properties.Resources.tt_hyYes;
            this.btnWelcomeSrc.FlatAppearance.BorderSize = 0;
            this.btnWelcomeSrc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnWelcomeSrc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWelcomeSrc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWelcomeSrc.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWelcomeSrc.Location = new System.Drawing.Point(0, 41);
            this.btnWelcomeSrc.Margin = new System.Windows.Forms.Padding(0);
            this.btnWelcomeSrc.Name = "btnWelcomeSrc";
            this.btnWelcomeSrc.Size = new System.Drawing.Size(102, 87);
            this.btnWelcomeSrc.TabIndex = 8;
            this.btnWelcomeSrc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnWelcomeSrc.UseVisualStyleBackColor = false;
            this.btnWelcomeSrc.Click += new System.EventHandler(this.btnWelcomeSrc_Click);
            // 
            // btnSignInResultSetting
            // 
            this.btnSignInResultSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnSignInResultSetting.BackgroundImage = global::ExpApp.Properties.Resources.tt_qdNo;
            this.btnSignInResultSetting.FlatAppearance.BorderSize = 0;
            this.btnSignInResultSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnSignInResultSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSignInResultSetting.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSignInResultSetting.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSignInResultSetting.Location = new System.Drawing.Point(202, 41);
            this.btnSignInResultSetting.Margin = new System.Windows.Forms.Padding(0);
            this.btnSignInResultSetting.Name = "btnSignInResultSetting";
            this.btnSignInResultSetting.Size = new System.Drawing.Size(102, 87);
            this.btnSignInResultSetting.TabIndex = 9;
            this.btnSignInResultSetting.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSignInResultSetting.UseVisualStyleBackColor = false;
            this.btnSignInResultSetting.Click += new System.EventHandler(this.btnSignSrc_Click);
            // 
            // btnSyncConfig
            // 
            this.btnSyncConfig.BackColor = System.Drawing.Color.Transparent;
            this.btnSyncConfig.BackgroundImage = global::ExpApp.Properties.Resources.tt_tb;
            this.btnSyncConfig.FlatAppearance.BorderSize = 0;
            this.btnSyncConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnSyncConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSyncConfig.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSyncConfig.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSyncConfig.Location = new System.Drawing.Point(304, 41);
            this.btnSyncConfig.Margin = new System.Windows.Forms.Padding(0);
            this.btnSyncConfig.Name = "btnSyncConfig";
            this.btnSyncConfig.Size = new System.Drawing.Size(102, 87);
            this.btnSyncConfig.TabIndex = 10;
            this.btnSyncConfig.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSyncConfig.UseVisualStyleBackColor = false;
            this.btnSyncConfig.Click += new System.EventHandler(this.btnSyncConfig_Click);
            // 
            // btnReview
            // 
            this.btnReview.BackColor = System.Drawing.Color.Transparent;
            this.btnReview.BackgroundImage = global::ExpApp.Properties.Resources.tt_yl;
            this.btnReview.FlatAppearance.BorderSize = 0;
            this.btnReview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnReview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReview.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReview.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReview.Location = new System.Drawing.Point(406, 41);
            this.btnReview.Margin = new System.Windows.Forms.Padding(0);
            this.btnReview.Name = "btnReview";
            this.btnReview.Size = new System.Drawing.Size(102, 87);
            this.btnReview.TabIndex = 11;
            this.btnReview.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReview.UseVisualStyleBackColor = false;
            this.btnReview.Click += new System.EventHandler(this.btnReview_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BackgroundImage = global::ExpApp.Properties.Resources.tt_bc;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.Location = new System.Drawing.Point(508, 41);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(102, 87);
            this.btnSave.TabIndex = 6;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::ExpApp.Properties.Resources.tt_gb;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.Location = new System.Drawing.Point(610, 41);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(102, 87);
            this.btnClose.TabIndex = 2;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(132, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 29;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // monitorOwnerProcessTimer
            // 
            this.monitorOwnerProcessTimer.Interval = 1000;
            this.monitorOwnerProcessTimer.Tick += new System.EventHandler(this.monitorOwnerProcessTimer_Tick);
            // 
            // panelCantUse
            // 
            this.panelCantUse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelCantUse.BackColor = System.Drawing.Color.Transparent;
            this.panelCantUse.BackgroundImage = global::ExpApp.Properties.Resources.cantuse;
            this.panelCantUse.Location = new System.Drawing.Point(418, 90);
            this.panelCantUse.Name = "panelCantUse";
            this.panelCantUse.Size = new System.Drawing.Size(312, 112);
            this.panelCantUse.TabIndex = 26;
            this.panelCantUse.Visible = false;
            // 
            // panelShowProgress
            // 
            this.panelShowProgress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelShowProgress.BackColor = System.Drawing.Color.Transparent;
            this.panelShowProgress.BackgroundImage = global::ExpApp.Properties.Resources.showWait1;
            this.panelShowProgress.Controls.Add(this.pictureBox1);
            this.panelShowProgress.Location = new System.Drawing.Point(432, 155);
            this.panelShowProgress.Name = "panelShowProgress";
            this.panelShowProgress.Size = new System.Drawing.Size(284, 94);
            this.panelShowProgress.TabIndex = 25;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ExpApp.Properties.Resources._001;
            this.pictureBox1.Location = new System.Drawing.Point(41, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BackgroundImage = global::ExpApp.Properties.Resources.qdPrint;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnPrint.ForeColor = System.Drawing.Color.White;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrint.Location = new System.Drawing.Point(633, 241);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(115, 115);
            this.btnPrint.TabIndex = 28;
            this.btnPrint.Text = "打印";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrint.UseVisualStyleBackColor = false;
            // 
            // btnSaoma
            // 
            this.btnSaoma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaoma.BackColor = System.Drawing.Color.Transparent;
            this.btnSaoma.BackgroundImage = global::ExpApp.Properties.Resources.qdSm;
            this.btnSaoma.FlatAppearance.BorderSize = 0;
            this.btnSaoma.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnSaoma.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaoma.Font = new System.Drawing.Font("微软雅黑", 14.5F);
            this.btnSaoma.ForeColor = System.Drawing.Color.White;
            this.btnSaoma.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSaoma.Location = new System.Drawing.Point(372, 241);
            this.btnSaoma.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaoma.Name = "btnSaoma";
            this.btnSaoma.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.btnSaoma.Size = new System.Drawing.Size(115, 115);
            this.btnSaoma.TabIndex = 26;
            this.btnSaoma.Text = "扫码签到";
            this.btnSaoma.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaoma.UseVisualStyleBackColor = false;
            // 
            // btnSrcWel
            // 
            this.btnSrcWel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSrcWel.BackColor = System.Drawing.Color.Transparent;
            this.btnSrcWel.BackgroundImage = global::ExpApp.Properties.Resources.qdRtn;
            this.btnSrcWel.FlatAppearance.BorderSize = 0;
            this.btnSrcWel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnSrcWel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSrcWel.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnSrcWel.ForeColor = System.Drawing.Color.White;
            this.btnSrcWel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSrcWel.Location = new System.Drawing.Point(780, 241);
            this.btnSrcWel.Margin = new System.Windows.Forms.Padding(0);
            this.btnSrcWel.Name = "btnSrcWel";
            this.btnSrcWel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.btnSrcWel.Size = new System.Drawing.Size(115, 115);
            this.btnSrcWel.TabIndex = 23;
            this.btnSrcWel.Text = "返回";
            this.btnSrcWel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSrcWel.UseVisualStyleBackColor = false;
            // 
            // btnJianPan
            // 
            this.btnJianPan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnJianPan.BackColor = System.Drawing.Color.Transparent;
            this.btnJianPan.BackgroundImage = global::ExpApp.Properties.Resources.qdSd;
            this.btnJianPan.FlatAppearance.BorderSize = 0;
            this.btnJianPan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnJianPan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJianPan.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnJianPan.ForeColor = System.Drawing.Color.White;
            this.btnJianPan.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJianPan.Location = new System.Drawing.Point(206, 241);
            this.btnJianPan.Margin = new System.Windows.Forms.Padding(0);
            this.btnJianPan.Name = "btnJianPan";
            this.btnJianPan.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.btnJianPan.Size = new System.Drawing.Size(115, 115);
            this.btnJianPan.TabIndex = 22;
            this.btnJianPan.Text = "手动签到";
            this.btnJianPan.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJianPan.UseVisualStyleBackColor = false;
            // 
            // tableLayoutPanelMenu
            // 
            this.tableLayoutPanelMenu.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelMenu.ColumnCount = 1;
            this.tableLayoutPanelMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMenu.Controls.Add(this.btnScanQrcodeSetting, 0, 1);
            this.tableLayoutPanelMenu.Controls.Add(this.btnKeyboardSetting, 0, 0);
            this.tableLayoutPanelMenu.Location = new System.Drawing.Point(371, 118);
            this.tableLayoutPanelMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMenu.Name = "tableLayoutPanelMenu";
            this.tableLayoutPanelMenu.RowCount = 2;
            this.tableLayoutPanelMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMenu.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanelMenu.TabIndex = 31;
            this.tableLayoutPanelMenu.Visible = false;
            // 
            // btnScanQrcodeSetting
            // 
            this.btnScanQrcodeSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(252)))));
            this.btnScanQrcodeSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnScanQrcodeSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnScanQrcodeSetting.FlatAppearance.BorderSize = 0;
            this.btnScanQrcodeSetting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnScanQrcodeSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnScanQrcodeSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScanQrcodeSetting.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScanQrcodeSetting.Location = new System.Drawing.Point(1, 51);
            this.btnScanQrcodeSetting.Margin = new System.Windows.Forms.Padding(1);
            this.btnScanQrcodeSetting.Name = "btnScanQrcodeSetting";
            this.btnScanQrcodeSetting.Size = new System.Drawing.Size(98, 48);
            this.btnScanQrcodeSetting.TabIndex = 1;
            this.btnScanQrcodeSetting.Text = "自助签到屏";
            this.btnScanQrcodeSetting.UseVisualStyleBackColor = false;
            this.btnScanQrcodeSetting.Click += new System.EventHandler(this.btnScanQrcodeSetting_Click);
            this.btnScanQrcodeSetting.MouseEnter += new System.EventHandler(this.btnSignInSetting_MouseEnter);
            this.btnScanQrcodeSetting.MouseLeave += new System.EventHandler(this.btnSignInSetting_MouseLeave);
            // 
            // btnKeyboardSetting
            // 
            this.btnKeyboardSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(252)))));
            this.btnKeyboardSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKeyboardSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKeyboardSetting.FlatAppearance.BorderSize = 0;
            this.btnKeyboardSetting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnKeyboardSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnKeyboardSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKeyboardSetting.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKeyboardSetting.Location = new System.Drawing.Point(1, 1);
            this.btnKeyboardSetting.Margin = new System.Windows.Forms.Padding(1);
            this.btnKeyboardSetting.Name = "btnKeyboardSetting";
            this.btnKeyboardSetting.Size = new System.Drawing.Size(98, 48);
            this.btnKeyboardSetting.TabIndex = 0;
            this.btnKeyboardSetting.Text = "手工签到屏";
            this.btnKeyboardSetting.UseVisualStyleBackColor = false;
            this.btnKeyboardSetting.Click += new System.EventHandler(this.btnKeyboardSetting_Click);
            this.btnKeyboardSetting.MouseEnter += new System.EventHandler(this.btnSignInSetting_MouseEnter);
            this.btnKeyboardSetting.MouseLeave += new System.EventHandler(this.btnSignInSetting_MouseLeave);
            // 
            // timerHideMenu
            // 
            this.timerHideMenu.Interval = 1000;
            this.timerHideMenu.Tick += new System.EventHandler(this.timerHideMenu_Tick);
            // 
            // btnStopPreview
            // 
            this.btnStopPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStopPreview.BackColor = System.Drawing.Color.Transparent;
            this.btnStopPreview.BackgroundImage = global::ExpApp.Properties.Resources.关闭02;
            this.btnStopPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnStopPreview.FlatAppearance.BorderSize = 0;
            this.btnStopPreview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnStopPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStopPreview.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStopPreview.Location = new System.Drawing.Point(1046, 16);
            this.btnStopPreview.Margin = new System.Windows.Forms.Padding(0);
            this.btnStopPreview.Name = "btnStopPreview";
            this.btnStopPreview.Size = new System.Drawing.Size(50, 50);
            this.btnStopPreview.TabIndex = 34;
            this.btnStopPreview.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStopPreview.UseVisualStyleBackColor = false;
            this.btnStopPreview.Visible = false;
            this.btnStopPreview.Click += new System.EventHandler(this.btnStopPreview_Click);
            this.btnStopPreview.MouseEnter += new System.EventHandler(this.btnStopPreview_MouseEnter);
            this.btnStopPreview.MouseLeave += new System.EventHandler(this.btnStopPreview_MouseLeave);
            // 
            // tbSignInInput
            // 
            this.tbSignInInput.Location = new System.Drawing.Point(1920, 1080);
            this.tbSignInInput.Name = "tbSignInInput";
            this.tbSignInInput.Size = new System.Drawing.Size(10, 21);
            this.tbSignInInput.TabIndex = 35;
            this.tbSignInInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSignInInput_KeyPress);
            // 
            // timerFoucs
            // 
            this.timerFoucs.Interval = 200;
            this.timerFoucs.Tick += new System.EventHandler(this.timerFoucs_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(1111, 535);
            this.Controls.Add(this.tbSignInInput);
            this.Controls.Add(this.btnStopPreview);
            this.Controls.Add(this.tableLayoutPanelMenu);
            this.Controls.Add(this.panelCantUse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelShowProgress);
            this.Controls.Add(this.panelTools);
            this.Controls.Add(this.labVer);
            this.Name = "FrmMain";
            this.ShowInTaskbar = false;
            this.Text = "31会议助手签到扩展屏";
            this.panelTools.ResumeLayout(false);
            this.panelShowProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanelMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelTools;
        private System.Windows.Forms.Label labVer;
        private System.Windows.Forms.Button btnJianPan;
        private System.Windows.Forms.Button btnSrcWel;
        private System.Windows.Forms.Button btnSaoma;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel panelShowProgress;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelCantUse;
        private System.Windows.Forms.Timer monitorOwnerProcessTimer;
        private System.Windows.Forms.Button btnWelcomeSrc;
        private System.Windows.Forms.Button btnSignInResultSetting;
        private System.Windows.Forms.Button btnSyncConfig;
        private System.Windows.Forms.Button btnReview;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnTopShrink;
        private System.Windows.Forms.Button btnSignInSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMenu;
        private System.Windows.Forms.Button btnKeyboardSetting;
        private System.Windows.Forms.Button btnScanQrcodeSetting;
        private System.Windows.Forms.Timer timerHideMenu;
        private System.Windows.Forms.Button btnStopPreview;
        private System.Windows.Forms.TextBox tbSignInInput;
        private System.Windows.Forms.Timer timerFoucs;
    }
}
