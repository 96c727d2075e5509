namespace SignIn.Components.UserRegion.SignInRegion
{
    partial class UcSignInJoinDetail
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

        private void InitializeComponent()
        {
            this.openUploadFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelMatchCard = new System.Windows.Forms.Panel();
            this.lblSkipMatch = new System.Windows.Forms.Label();
            this.panelMatchCardInput = new System.Windows.Forms.Panel();
            this.lblMatchCardTitle = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tableLayoutPanelDetail = new System.Windows.Forms.TableLayoutPanel();
            this.panelDisplayRegion = new System.Windows.Forms.Panel();
            this.panelWords = new System.Windows.Forms.Panel();
            this.panelPhotoRegion = new System.Windows.Forms.Panel();
            this.panelPhotoBackground = new System.Windows.Forms.Panel();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.panelRight = new System.Windows.Forms.Panel();
            this.btnSaveCard = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tbInput = new SignIn.Components.BaseControls.TipTextBox();
            this.btnSave = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelPay = new SignIn.Components.BaseControls.MouseEnterStyleExPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelCancelSignIn = new SignIn.Components.BaseControls.MouseEnterStyleExPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelNotMatchCard = new SignIn.Components.BaseControls.MouseEnterStyleExPanel();
            this.picNotMatchCard = new System.Windows.Forms.PictureBox();
            this.panelSignInResult = new SignIn.Components.BaseControls.MouseEnterStyleExPanel();
            this.pictureBoxSignInResult = new System.Windows.Forms.PictureBox();
            this.btnPhotograph = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnUploadPhoto = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelViewEventJoin = new SignIn.Components.BaseControls.MouseEnterStyleExPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelMatchCard.SuspendLayout();
            this.panelMatchCardInput.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanelDetail.SuspendLayout();
            this.panelDisplayRegion.SuspendLayout();
            this.panelPhotoRegion.SuspendLayout();
            this.panelPhotoBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.panelRight.SuspendLayout();
            this.panelPay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelCancelSignIn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelNotMatchCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotMatchCard)).BeginInit();
            this.panelSignInResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignInResult)).BeginInit();
            this.panelViewEventJoin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // openUploadFileDialog
            // 
            this.openUploadFileDialog.Filter = "图片文件|*.jpg;*.jpeg;*.png";
            // 
            // panelMatchCard
            // 
            this.panelMatchCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.panelMatchCard.Controls.Add(this.lblSkipMatch);
            this.panelMatchCard.Controls.Add(this.btnSaveCard);
            this.panelMatchCard.Controls.Add(this.panelMatchCardInput);
            this.panelMatchCard.Controls.Add(this.lblMatchCardTitle);
            this.panelMatchCard.Location = new System.Drawing.Point(99, 416);
            this.panelMatchCard.Margin = new System.Windows.Forms.Padding(0);
            this.panelMatchCard.Name = "panelMatchCard";
            this.panelMatchCard.Size = new System.Drawing.Size(826, 45);
            this.panelMatchCard.TabIndex = 1;
            // 
            // lblSkipMatch
            // 
            this.lblSkipMatch.AutoSize = true;
            this.lblSkipMatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSkipMatch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSkipMatch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblSkipMatch.Location = new System.Drawing.Point(635, 12);
            this.lblSkipMatch.Margin = new System.Windows.Forms.Padding(0);
            this.lblSkipMatch.Name = "lblSkipMatch";
            this.lblSkipMatch.Size = new System.Drawing.Size(79, 20);
            this.lblSkipMatch.TabIndex = 7;
            this.lblSkipMatch.Text = "暂时不匹配";
            this.lblSkipMatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSkipMatch.Click += new System.EventHandler(this.lblSkipMatch_Click);
            // 
            // panelMatchCardInput
            // 
            this.panelMatchCardInput.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_MatchCardPanel;
            this.panelMatchCardInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelMatchCardInput.Controls.Add(this.tbInput);
            this.panelMatchCardInput.Location = new System.Drawing.Point(208, 8);
            this.panelMatchCardInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelMatchCardInput.Name = "panelMatchCardInput";
            this.panelMatchCardInput.Size = new System.Drawing.Size(296, 28);
            this.panelMatchCardInput.TabIndex = 3;
            // 
            // lblMatchCardTitle
            // 
            this.lblMatchCardTitle.AutoSize = true;
            this.lblMatchCardTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMatchCardTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.lblMatchCardTitle.Location = new System.Drawing.Point(96, 12);
            this.lblMatchCardTitle.Name = "lblMatchCardTitle";
            this.lblMatchCardTitle.Size = new System.Drawing.Size(107, 20);
            this.lblMatchCardTitle.TabIndex = 1;
            this.lblMatchCardTitle.Text = "匹配胸牌电子码";
            // 
            // panelMain
            // 
            this.panelMain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelMain.Controls.Add(this.tableLayoutPanelDetail);
            this.panelMain.Location = new System.Drawing.Point(99, 60);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(826, 356);
            this.panelMain.TabIndex = 0;
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            // 
            // tableLayoutPanelDetail
            // 
            this.tableLayoutPanelDetail.ColumnCount = 4;
            this.tableLayoutPanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanelDetail.Controls.Add(this.panelDisplayRegion, 1, 0);
            this.tableLayoutPanelDetail.Controls.Add(this.panelPhotoRegion, 2, 0);
            this.tableLayoutPanelDetail.Controls.Add(this.panelRight, 3, 0);
            this.tableLayoutPanelDetail.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanelDetail.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDetail.Name = "tableLayoutPanelDetail";
            this.tableLayoutPanelDetail.RowCount = 1;
            this.tableLayoutPanelDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetail.Size = new System.Drawing.Size(824, 354);
            this.tableLayoutPanelDetail.TabIndex = 0;
            // 
            // panelDisplayRegion
            // 
            this.panelDisplayRegion.Controls.Add(this.btnSave);
            this.panelDisplayRegion.Controls.Add(this.panelPay);
            this.panelDisplayRegion.Controls.Add(this.panelCancelSignIn);
            this.panelDisplayRegion.Controls.Add(this.panelWords);
            this.panelDisplayRegion.Controls.Add(this.panelNotMatchCard);
            this.panelDisplayRegion.Controls.Add(this.panelSignInResult);
            this.panelDisplayRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDisplayRegion.Location = new System.Drawing.Point(100, 0);
            this.panelDisplayRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelDisplayRegion.Name = "panelDisplayRegion";
            this.panelDisplayRegion.Size = new System.Drawing.Size(414, 354);
            this.panelDisplayRegion.TabIndex = 0;
            // 
            // panelWords
            // 
            this.panelWords.AutoScroll = true;
            this.panelWords.Location = new System.Drawing.Point(0, 78);
            this.panelWords.Margin = new System.Windows.Forms.Padding(0);
            this.panelWords.Name = "panelWords";
            this.panelWords.Size = new System.Drawing.Size(400, 217);
            this.panelWords.TabIndex = 2;
            // 
            // panelPhotoRegion
            // 
            this.panelPhotoRegion.Controls.Add(this.btnPhotograph);
            this.panelPhotoRegion.Controls.Add(this.btnUploadPhoto);
            this.panelPhotoRegion.Controls.Add(this.panelPhotoBackground);
            this.panelPhotoRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPhotoRegion.Location = new System.Drawing.Point(514, 0);
            this.panelPhotoRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelPhotoRegion.Name = "panelPhotoRegion";
            this.panelPhotoRegion.Size = new System.Drawing.Size(200, 354);
            this.panelPhotoRegion.TabIndex = 1;
            // 
            // panelPhotoBackground
            // 
            this.panelPhotoBackground.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_PhotoBg;
            this.panelPhotoBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelPhotoBackground.Controls.Add(this.picPhoto);
            this.panelPhotoBackground.Location = new System.Drawing.Point(0, 31);
            this.panelPhotoBackground.Margin = new System.Windows.Forms.Padding(0);
            this.panelPhotoBackground.Name = "panelPhotoBackground";
            this.panelPhotoBackground.Size = new System.Drawing.Size(200, 200);
            this.panelPhotoBackground.TabIndex = 0;
            // 
            // picPhoto
            // 
            this.picPhoto.Image = global::SignIn.Components.Properties.Resources.SignIn_NotPhoto;
            this.picPhoto.InitialImage = global::SignIn.Components.Properties.Resources.SignIn_NotPhoto;
            this.picPhoto.Location = new System.Drawing.Point(9, 9);
            this.picPhoto.Margin = new System.Windows.Forms.Padding(0);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(181, 181);
            this.picPhoto.TabIndex = 0;
            this.picPhoto.TabStop = false;
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.panelViewEventJoin);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(714, 0);
            this.panelRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(110, 354);
            this.panelRight.TabIndex = 2;
            // 
            // btnSaveCard
            // 
            this.btnSaveCard.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaveCard.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn_tianjialaibin;
            this.btnSaveCard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSaveCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveCard.FlatAppearance.BorderSize = 0;
            this.btnSaveCard.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveCard.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveCard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.btnSaveCard.Location = new System.Drawing.Point(535, 9);
            this.btnSaveCard.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveCard.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn_mouseover_tianjialaibin;
            this.btnSaveCard.MouseEnterFont = null;
            this.btnSaveCard.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSaveCard.Name = "btnSaveCard";
            this.btnSaveCard.NotSupportBackgroundImage = null;
            this.btnSaveCard.NotSupportFont = null;
            this.btnSaveCard.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSaveCard.NotSupportLanClientModel = false;
            this.btnSaveCard.NotSupportOfflineModel = false;
            this.btnSaveCard.NotSupportPartialClientModel = false;
            this.btnSaveCard.Selectable = false;
            this.btnSaveCard.Size = new System.Drawing.Size(75, 28);
            this.btnSaveCard.TabIndex = 4;
            this.btnSaveCard.Text = "确定";
            this.btnSaveCard.ToolTipText = null;
            this.btnSaveCard.UseVisualStyleBackColor = true;
            this.btnSaveCard.Click += new System.EventHandler(this.btnSaveCard_Click);
            // 
            // tbInput
            // 
            this.tbInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbInput.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.tbInput.Location = new System.Drawing.Point(3, 3);
            this.tbInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbInput.Name = "tbInput";
            this.tbInput.ShowBorder = false;
            this.tbInput.Size = new System.Drawing.Size(290, 22);
            this.tbInput.TabIndex = 2;
            this.tbInput.TipColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(172)))), ((int)(((byte)(180)))));
            this.tbInput.TipFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbInput.TipText = " 请输入电子码";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSave.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn_tianjialaibin;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.btnSave.Location = new System.Drawing.Point(13, 313);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn_mouseover_tianjialaibin;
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
            this.btnSave.Size = new System.Drawing.Size(75, 28);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelPay
            // 
            this.panelPay.Controls.Add(this.pictureBox2);
            this.panelPay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelPay.Location = new System.Drawing.Point(294, 314);
            this.panelPay.Margin = new System.Windows.Forms.Padding(0);
            this.panelPay.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelPay.MouseEnterBackgroundImage = null;
            this.panelPay.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelPay.MouseEnterTitleFont = null;
            this.panelPay.Name = "panelPay";
            this.panelPay.NotSupportLanClientModel = false;
            this.panelPay.NotSupportOfflineModel = false;
            this.panelPay.NotSupportPartialClientModel = false;
            this.panelPay.ShowTitle = true;
            this.panelPay.Size = new System.Drawing.Size(100, 22);
            this.panelPay.TabIndex = 4;
            this.panelPay.Title = "设置已付款";
            this.panelPay.TitleAutoSize = true;
            this.panelPay.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelPay.TitleFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelPay.TitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(193)))), ((int)(((byte)(129)))));
            this.panelPay.TitleHeight = 20;
            this.panelPay.TitleLocation = new System.Drawing.Point(20, 0);
            this.panelPay.TitleMargin = new System.Windows.Forms.Padding(0);
            this.panelPay.TitleSize = new System.Drawing.Size(79, 20);
            this.panelPay.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelPay.TitleWidth = 79;
            this.panelPay.Click += new System.EventHandler(this.panelPay_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::SignIn.Components.Properties.Resources.SignIn_Pay;
            this.pictureBox2.Location = new System.Drawing.Point(0, 3);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(17, 17);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // panelCancelSignIn
            // 
            this.panelCancelSignIn.Controls.Add(this.pictureBox1);
            this.panelCancelSignIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelCancelSignIn.Location = new System.Drawing.Point(142, 315);
            this.panelCancelSignIn.Margin = new System.Windows.Forms.Padding(0);
            this.panelCancelSignIn.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelCancelSignIn.MouseEnterBackgroundImage = null;
            this.panelCancelSignIn.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelCancelSignIn.MouseEnterTitleFont = null;
            this.panelCancelSignIn.Name = "panelCancelSignIn";
            this.panelCancelSignIn.NotSupportLanClientModel = false;
            this.panelCancelSignIn.NotSupportOfflineModel = false;
            this.panelCancelSignIn.NotSupportPartialClientModel = false;
            this.panelCancelSignIn.ShowTitle = true;
            this.panelCancelSignIn.Size = new System.Drawing.Size(100, 22);
            this.panelCancelSignIn.TabIndex = 3;
            this.panelCancelSignIn.Title = "设置未签到";
            this.panelCancelSignIn.TitleAutoSize = true;
            this.panelCancelSignIn.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelCancelSignIn.TitleFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelCancelSignIn.TitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panelCancelSignIn.TitleHeight = 20;
            this.panelCancelSignIn.TitleLocation = new System.Drawing.Point(20, 0);
            this.panelCancelSignIn.TitleMargin = new System.Windows.Forms.Padding(0);
            this.panelCancelSignIn.TitleSize = new System.Drawing.Size(79, 20);
            this.panelCancelSignIn.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelCancelSignIn.TitleWidth = 79;
            this.panelCancelSignIn.Click += new System.EventHandler(this.panelCancelSignIn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SignIn.Components.Properties.Resources.SignIn_CancelSignIn;
            this.pictureBox1.Location = new System.Drawing.Point(0, 3);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 17);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panelNotMatchCard
            // 
            this.panelNotMatchCard.Controls.Add(this.picNotMatchCard);
            this.panelNotMatchCard.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelNotMatchCard.Location = new System.Drawing.Point(135, 33);
            this.panelNotMatchCard.Margin = new System.Windows.Forms.Padding(0);
            this.panelNotMatchCard.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelNotMatchCard.MouseEnterBackgroundImage = null;
            this.panelNotMatchCard.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelNotMatchCard.MouseEnterTitleFont = null;
            this.panelNotMatchCard.Name = "panelNotMatchCard";
            this.panelNotMatchCard.NotSupportLanClientModel = false;
            this.panelNotMatchCard.NotSupportOfflineModel = false;
            this.panelNotMatchCard.NotSupportPartialClientModel = false;
            this.panelNotMatchCard.ShowTitle = true;
            this.panelNotMatchCard.Size = new System.Drawing.Size(140, 30);
            this.panelNotMatchCard.TabIndex = 1;
            this.panelNotMatchCard.Title = "未匹配胸牌";
            this.panelNotMatchCard.TitleAutoSize = false;
            this.panelNotMatchCard.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelNotMatchCard.TitleFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelNotMatchCard.TitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(193)))), ((int)(((byte)(129)))));
            this.panelNotMatchCard.TitleHeight = 23;
            this.panelNotMatchCard.TitleLocation = new System.Drawing.Point(32, 2);
            this.panelNotMatchCard.TitleMargin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelNotMatchCard.TitleSize = new System.Drawing.Size(100, 23);
            this.panelNotMatchCard.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelNotMatchCard.TitleWidth = 100;
            this.panelNotMatchCard.Visible = false;
            // 
            // picNotMatchCard
            // 
            this.picNotMatchCard.Image = global::SignIn.Components.Properties.Resources.SignIn_NotMatchCard;
            this.picNotMatchCard.Location = new System.Drawing.Point(0, 5);
            this.picNotMatchCard.Margin = new System.Windows.Forms.Padding(0);
            this.picNotMatchCard.Name = "picNotMatchCard";
            this.picNotMatchCard.Size = new System.Drawing.Size(24, 21);
            this.picNotMatchCard.TabIndex = 0;
            this.picNotMatchCard.TabStop = false;
            // 
            // panelSignInResult
            // 
            this.panelSignInResult.Controls.Add(this.pictureBoxSignInResult);
            this.panelSignInResult.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelSignInResult.Location = new System.Drawing.Point(3, 33);
            this.panelSignInResult.Margin = new System.Windows.Forms.Padding(0);
            this.panelSignInResult.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelSignInResult.MouseEnterBackgroundImage = null;
            this.panelSignInResult.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelSignInResult.MouseEnterTitleFont = null;
            this.panelSignInResult.Name = "panelSignInResult";
            this.panelSignInResult.NotSupportLanClientModel = false;
            this.panelSignInResult.NotSupportOfflineModel = false;
            this.panelSignInResult.NotSupportPartialClientModel = false;
            this.panelSignInResult.ShowTitle = true;
            this.panelSignInResult.Size = new System.Drawing.Size(120, 30);
            this.panelSignInResult.TabIndex = 0;
            this.panelSignInResult.Title = "签到成功";
            this.panelSignInResult.TitleAutoSize = false;
            this.panelSignInResult.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelSignInResult.TitleFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelSignInResult.TitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(193)))), ((int)(((byte)(129)))));
            this.panelSignInResult.TitleHeight = 23;
            this.panelSignInResult.TitleLocation = new System.Drawing.Point(32, 2);
            this.panelSignInResult.TitleMargin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelSignInResult.TitleSize = new System.Drawing.Size(100, 23);
            this.panelSignInResult.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelSignInResult.TitleWidth = 100;
            // 
            // pictureBoxSignInResult
            // 
            this.pictureBoxSignInResult.Image = global::SignIn.Components.Properties.Resources.SignIn_SignInResult;
            this.pictureBoxSignInResult.Location = new System.Drawing.Point(0, 5);
            this.pictureBoxSignInResult.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxSignInResult.Name = "pictureBoxSignInResult";
            this.pictureBoxSignInResult.Size = new System.Drawing.Size(24, 21);
            this.pictureBoxSignInResult.TabIndex = 0;
            this.pictureBoxSignInResult.TabStop = false;
            // 
            // btnPhotograph
            // 
            this.btnPhotograph.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnPhotograph.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPhotograph.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPhotograph.FlatAppearance.BorderSize = 0;
            this.btnPhotograph.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPhotograph.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPhotograph.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhotograph.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPhotograph.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.btnPhotograph.Location = new System.Drawing.Point(35, 296);
            this.btnPhotograph.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnPhotograph.MouseEnterFont = null;
            this.btnPhotograph.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnPhotograph.Name = "btnPhotograph";
            this.btnPhotograph.NotSupportBackgroundImage = null;
            this.btnPhotograph.NotSupportFont = null;
            this.btnPhotograph.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnPhotograph.NotSupportLanClientModel = false;
            this.btnPhotograph.NotSupportOfflineModel = false;
            this.btnPhotograph.NotSupportPartialClientModel = false;
            this.btnPhotograph.Selectable = false;
            this.btnPhotograph.Size = new System.Drawing.Size(130, 28);
            this.btnPhotograph.TabIndex = 3;
            this.btnPhotograph.Text = "拍摄头像";
            this.btnPhotograph.ToolTipText = null;
            this.btnPhotograph.UseVisualStyleBackColor = true;
            this.btnPhotograph.Visible = false;
            this.btnPhotograph.Click += new System.EventHandler(this.btnPhotograph_Click);
            // 
            // btnUploadPhoto
            // 
            this.btnUploadPhoto.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnUploadPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUploadPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUploadPhoto.FlatAppearance.BorderSize = 0;
            this.btnUploadPhoto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUploadPhoto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUploadPhoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadPhoto.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnUploadPhoto.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.btnUploadPhoto.Location = new System.Drawing.Point(35, 254);
            this.btnUploadPhoto.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnUploadPhoto.MouseEnterFont = null;
            this.btnUploadPhoto.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnUploadPhoto.Name = "btnUploadPhoto";
            this.btnUploadPhoto.NotSupportBackgroundImage = null;
            this.btnUploadPhoto.NotSupportFont = null;
            this.btnUploadPhoto.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnUploadPhoto.NotSupportLanClientModel = false;
            this.btnUploadPhoto.NotSupportOfflineModel = false;
            this.btnUploadPhoto.NotSupportPartialClientModel = false;
            this.btnUploadPhoto.Selectable = false;
            this.btnUploadPhoto.Size = new System.Drawing.Size(130, 28);
            this.btnUploadPhoto.TabIndex = 2;
            this.btnUploadPhoto.Text = "上传头像";
            this.btnUploadPhoto.ToolTipText = null;
            this.btnUploadPhoto.UseVisualStyleBackColor = true;
            this.btnUploadPhoto.Visible = false;
            this.btnUploadPhoto.Click += new System.EventHandler(this.btnUploadPhoto_Click);
            // 
            // panelViewEventJoin
            // 
            this.panelViewEventJoin.Controls.Add(this.pictureBox3);
            this.panelViewEventJoin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelViewEventJoin.Location = new System.Drawing.Point(15, 33);
            this.panelViewEventJoin.Margin = new System.Windows.Forms.Padding(0);
            this.panelViewEventJoin.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelViewEventJoin.MouseEnterBackgroundImage = null;
            this.panelViewEventJoin.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelViewEventJoin.MouseEnterTitleFont = null;
            this.panelViewEventJoin.Name = "panelViewEventJoin";
            this.panelViewEventJoin.NotSupportLanClientModel = false;
            this.panelViewEventJoin.NotSupportOfflineModel = false;
            this.panelViewEventJoin.NotSupportPartialClientModel = false;
            this.panelViewEventJoin.ShowTitle = true;
            this.panelViewEventJoin.Size = new System.Drawing.Size(70, 17);
            this.panelViewEventJoin.TabIndex = 4;
            this.panelViewEventJoin.Title = "查看详情";
            this.panelViewEventJoin.TitleAutoSize = true;
            this.panelViewEventJoin.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelViewEventJoin.TitleFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelViewEventJoin.TitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panelViewEventJoin.TitleHeight = 17;
            this.panelViewEventJoin.TitleLocation = new System.Drawing.Point(14, 0);
            this.panelViewEventJoin.TitleMargin = new System.Windows.Forms.Padding(0);
            this.panelViewEventJoin.TitleSize = new System.Drawing.Size(56, 17);
            this.panelViewEventJoin.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelViewEventJoin.TitleWidth = 56;
            this.panelViewEventJoin.Click += new System.EventHandler(this.panelViewEventJoin_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::SignIn.Components.Properties.Resources.SignIn_ViewJoinDetail;
            this.pictureBox3.Location = new System.Drawing.Point(0, 2);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(15, 15);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // UcSignInJoinDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMatchCard);
            this.Controls.Add(this.panelMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSignInJoinDetail";
            this.Size = new System.Drawing.Size(1024, 476);
            this.Load += new System.EventHandler(this.UcSignInJoinDetail_Load);
            this.panelMatchCard.ResumeLayout(false);
            this.panelMatchCard.PerformLayout();
            this.panelMatchCardInput.ResumeLayout(false);
            this.panelMatchCardInput.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.tableLayoutPanelDetail.ResumeLayout(false);
            this.panelDisplayRegion.ResumeLayout(false);
            this.panelPhotoRegion.ResumeLayout(false);
            this.panelPhotoBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.panelRight.ResumeLayout(false);
            this.panelPay.ResumeLayout(false);
            this.panelPay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelCancelSignIn.ResumeLayout(false);
            this.panelCancelSignIn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelNotMatchCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picNotMatchCard)).EndInit();
            this.panelSignInResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignInResult)).EndInit();
            this.panelViewEventJoin.ResumeLayout(false);
            this.panelViewEventJoin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetail;
        private System.Windows.Forms.Panel panelDisplayRegion;
        private SignIn.Components.BaseControls.MouseEnterStyleExPanel panelSignInResult;
        private System.Windows.Forms.PictureBox pictureBoxSignInResult;
        private SignIn.Components.BaseControls.MouseEnterStyleExPanel panelNotMatchCard;
        private System.Windows.Forms.PictureBox picNotMatchCard;
        private System.Windows.Forms.Panel panelPhotoRegion;
        private System.Windows.Forms.Panel panelPhotoBackground;
        private System.Windows.Forms.PictureBox picPhoto;
        private SignIn.Components.BaseControls.MouseEnterStyleExPanel panelCancelSignIn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelWords;
        private SignIn.Components.BaseControls.MouseEnterStyleExPanel panelPay;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panelRight;
        private SignIn.Components.BaseControls.MouseEnterStyleExPanel panelViewEventJoin;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panelMatchCard;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnUploadPhoto;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnPhotograph;
        private System.Windows.Forms.Label lblMatchCardTitle;
        private SignIn.Components.BaseControls.TipTextBox tbInput;
        private System.Windows.Forms.Panel panelMatchCardInput;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnSaveCard;
        private System.Windows.Forms.Label lblSkipMatch;
        private System.Windows.Forms.OpenFileDialog openUploadFileDialog;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnSave;
    }
}
