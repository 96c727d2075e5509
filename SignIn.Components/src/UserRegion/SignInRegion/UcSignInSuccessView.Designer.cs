namespace SignIn.Components.UserRegion.SignInRegion
{
    partial class UcSignInSuccessView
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcSignInSuccessView));
            this.timerWaiting = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelBottom = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.panelMatchCard = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.lblSkipMatch = new System.Windows.Forms.Label();
            this.panelMatchCardInput = new System.Windows.Forms.Panel();
            this.btnSaveCard = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tbInput = new SignIn.Components.BaseControls.TipTextBox();
            this.lblMatchCardTitle = new System.Windows.Forms.Label();
            this.btnSave = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tbFocus = new System.Windows.Forms.TextBox();
            this.btnPrint = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnContinue = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelStatus = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.lblRepeat = new System.Windows.Forms.Label();
            this.panelPhoto = new System.Windows.Forms.Panel();
            this.btnPhotograph = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnUpload = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.btnDistributeRoom = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnViewDetail = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnSetPay = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCancelSignIn = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.lblSuccess = new System.Windows.Forms.Label();
            this.tablePanelDetail = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.panelLeftDetail = new System.Windows.Forms.Panel();
            this.panelRightDetail = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.panelSplit = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.timerAutoPrint = new System.Windows.Forms.Timer(this.components);
            this.timerFoucs = new System.Windows.Forms.Timer(this.components);
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.openUploadFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelMatchCard.SuspendLayout();
            this.panelMatchCardInput.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.panelPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.tablePanelDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerWaiting
            // 
            this.timerWaiting.Interval = 1000;
            this.timerWaiting.Tick += new System.EventHandler(this.timerWaiting_Tick);
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.panelTitle, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 3);
            this.tableLayoutPanelAll.Controls.Add(this.panelStatus, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.tablePanelDetail, 0, 2);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 4;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1024, 54);
            this.panelTitle.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.lblTitle.Location = new System.Drawing.Point(15, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(117, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "已有234人签到";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.panelBottom.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.panelBottom.Controls.Add(this.panelMatchCard);
            this.panelBottom.Controls.Add(this.btnSave);
            this.panelBottom.Controls.Add(this.tbFocus);
            this.panelBottom.Controls.Add(this.btnPrint);
            this.panelBottom.Controls.Add(this.btnContinue);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 530);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1024, 74);
            this.panelBottom.TabIndex = 3;
            // 
            // panelMatchCard
            // 
            this.panelMatchCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMatchCard.BorderType = SignIn.Common.Enums.BorderType.Left;
            this.panelMatchCard.Controls.Add(this.lblSkipMatch);
            this.panelMatchCard.Controls.Add(this.panelMatchCardInput);
            this.panelMatchCard.Controls.Add(this.lblMatchCardTitle);
            this.panelMatchCard.Location = new System.Drawing.Point(697, 5);
            this.panelMatchCard.Margin = new System.Windows.Forms.Padding(0);
            this.panelMatchCard.Name = "panelMatchCard";
            this.panelMatchCard.Size = new System.Drawing.Size(307, 65);
            this.panelMatchCard.TabIndex = 4;
            // 
            // lblSkipMatch
            // 
            this.lblSkipMatch.AutoSize = true;
            this.lblSkipMatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSkipMatch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSkipMatch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.lblSkipMatch.Location = new System.Drawing.Point(228, 31);
            this.lblSkipMatch.Margin = new System.Windows.Forms.Padding(0);
            this.lblSkipMatch.Name = "lblSkipMatch";
            this.lblSkipMatch.Size = new System.Drawing.Size(79, 20);
            this.lblSkipMatch.TabIndex = 8;
            this.lblSkipMatch.Text = "暂时不匹配";
            this.lblSkipMatch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSkipMatch.Click += new System.EventHandler(this.lblSkipMatch_Click);
            // 
            // panelMatchCardInput
            // 
            this.panelMatchCardInput.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_MatchCardPanel_V1;
            this.panelMatchCardInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelMatchCardInput.Controls.Add(this.btnSaveCard);
            this.panelMatchCardInput.Controls.Add(this.tbInput);
            this.panelMatchCardInput.Location = new System.Drawing.Point(37, 28);
            this.panelMatchCardInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelMatchCardInput.Name = "panelMatchCardInput";
            this.panelMatchCardInput.Size = new System.Drawing.Size(182, 27);
            this.panelMatchCardInput.TabIndex = 4;
            // 
            // btnSaveCard
            // 
            this.btnSaveCard.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaveCard.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_DoMatchCardButton;
            this.btnSaveCard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSaveCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveCard.FlatAppearance.BorderSize = 0;
            this.btnSaveCard.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveCard.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveCard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveCard.ForeColor = System.Drawing.Color.White;
            this.btnSaveCard.Location = new System.Drawing.Point(137, 0);
            this.btnSaveCard.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveCard.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_DoMatchCardButton_over;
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
            this.btnSaveCard.Size = new System.Drawing.Size(45, 27);
            this.btnSaveCard.TabIndex = 5;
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
            this.tbInput.Location = new System.Drawing.Point(3, 2);
            this.tbInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbInput.Name = "tbInput";
            this.tbInput.ShowBorder = false;
            this.tbInput.Size = new System.Drawing.Size(133, 22);
            this.tbInput.TabIndex = 2;
            this.tbInput.TipColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(172)))), ((int)(((byte)(180)))));
            this.tbInput.TipFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbInput.TipText = " 请输入电子码";
            // 
            // lblMatchCardTitle
            // 
            this.lblMatchCardTitle.AutoSize = true;
            this.lblMatchCardTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMatchCardTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.lblMatchCardTitle.Location = new System.Drawing.Point(33, 6);
            this.lblMatchCardTitle.Name = "lblMatchCardTitle";
            this.lblMatchCardTitle.Size = new System.Drawing.Size(107, 20);
            this.lblMatchCardTitle.TabIndex = 2;
            this.lblMatchCardTitle.Text = "匹配胸牌电子码";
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
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.btnSave.Location = new System.Drawing.Point(360, 23);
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
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tbFocus
            // 
            this.tbFocus.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbFocus.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tbFocus.Location = new System.Drawing.Point(1014, 4);
            this.tbFocus.Margin = new System.Windows.Forms.Padding(0);
            this.tbFocus.Name = "tbFocus";
            this.tbFocus.Size = new System.Drawing.Size(1, 15);
            this.tbFocus.TabIndex = 2;
            this.tbFocus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFoucs_KeyDown);
            this.tbFocus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFocus_KeyPress);
            // 
            // btnPrint
            // 
            this.btnPrint.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.btnPrint.Location = new System.Drawing.Point(210, 23);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrint.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnPrint.MouseEnterFont = null;
            this.btnPrint.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.NotSupportBackgroundImage = null;
            this.btnPrint.NotSupportFont = null;
            this.btnPrint.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnPrint.NotSupportLanClientModel = false;
            this.btnPrint.NotSupportOfflineModel = false;
            this.btnPrint.NotSupportPartialClientModel = false;
            this.btnPrint.Selectable = false;
            this.btnPrint.Size = new System.Drawing.Size(130, 28);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "打印";
            this.btnPrint.ToolTipText = null;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnContinue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContinue.FlatAppearance.BorderSize = 0;
            this.btnContinue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinue.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.btnContinue.Location = new System.Drawing.Point(60, 23);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(0);
            this.btnContinue.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnContinue.MouseEnterFont = null;
            this.btnContinue.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.NotSupportBackgroundImage = null;
            this.btnContinue.NotSupportFont = null;
            this.btnContinue.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnContinue.NotSupportLanClientModel = false;
            this.btnContinue.NotSupportOfflineModel = false;
            this.btnContinue.NotSupportPartialClientModel = false;
            this.btnContinue.Selectable = false;
            this.btnContinue.Size = new System.Drawing.Size(130, 28);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "继续签到";
            this.btnContinue.ToolTipText = null;
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.lblRepeat);
            this.panelStatus.Controls.Add(this.panelPhoto);
            this.panelStatus.Controls.Add(this.btnDistributeRoom);
            this.panelStatus.Controls.Add(this.btnViewDetail);
            this.panelStatus.Controls.Add(this.btnSetPay);
            this.panelStatus.Controls.Add(this.btnCancelSignIn);
            this.panelStatus.Controls.Add(this.lblSuccess);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStatus.Location = new System.Drawing.Point(0, 54);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(1024, 94);
            this.panelStatus.TabIndex = 5;
            // 
            // lblRepeat
            // 
            this.lblRepeat.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblRepeat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.lblRepeat.Image = global::SignIn.Components.Properties.Resources.SignInRepeat_v1;
            this.lblRepeat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRepeat.Location = new System.Drawing.Point(50, 28);
            this.lblRepeat.Margin = new System.Windows.Forms.Padding(0);
            this.lblRepeat.Name = "lblRepeat";
            this.lblRepeat.Size = new System.Drawing.Size(130, 36);
            this.lblRepeat.TabIndex = 10;
            this.lblRepeat.Text = "重复签到";
            this.lblRepeat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelPhoto
            // 
            this.panelPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPhoto.Controls.Add(this.btnPhotograph);
            this.panelPhoto.Controls.Add(this.btnUpload);
            this.panelPhoto.Controls.Add(this.picPhoto);
            this.panelPhoto.Location = new System.Drawing.Point(784, 0);
            this.panelPhoto.Margin = new System.Windows.Forms.Padding(0);
            this.panelPhoto.Name = "panelPhoto";
            this.panelPhoto.Size = new System.Drawing.Size(220, 93);
            this.panelPhoto.TabIndex = 9;
            // 
            // btnPhotograph
            // 
            this.btnPhotograph.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPhotograph.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_Photograph1;
            this.btnPhotograph.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPhotograph.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPhotograph.FlatAppearance.BorderSize = 0;
            this.btnPhotograph.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPhotograph.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPhotograph.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhotograph.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPhotograph.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(116)))), ((int)(((byte)(207)))));
            this.btnPhotograph.Location = new System.Drawing.Point(92, 50);
            this.btnPhotograph.Margin = new System.Windows.Forms.Padding(0);
            this.btnPhotograph.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_Photograph_over1;
            this.btnPhotograph.MouseEnterFont = null;
            this.btnPhotograph.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnPhotograph.Name = "btnPhotograph";
            this.btnPhotograph.NotSupportBackgroundImage = null;
            this.btnPhotograph.NotSupportFont = null;
            this.btnPhotograph.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnPhotograph.NotSupportLanClientModel = false;
            this.btnPhotograph.NotSupportOfflineModel = false;
            this.btnPhotograph.NotSupportPartialClientModel = false;
            this.btnPhotograph.Selectable = false;
            this.btnPhotograph.Size = new System.Drawing.Size(124, 34);
            this.btnPhotograph.TabIndex = 11;
            this.btnPhotograph.Text = "        拍摄头像";
            this.btnPhotograph.ToolTipText = null;
            this.btnPhotograph.UseVisualStyleBackColor = true;
            this.btnPhotograph.Click += new System.EventHandler(this.btnPhotograph_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUpload.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_Upload;
            this.btnUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpload.FlatAppearance.BorderSize = 0;
            this.btnUpload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUpload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUpload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpload.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(116)))), ((int)(((byte)(207)))));
            this.btnUpload.Location = new System.Drawing.Point(92, 9);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpload.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_Upload_over;
            this.btnUpload.MouseEnterFont = null;
            this.btnUpload.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.NotSupportBackgroundImage = null;
            this.btnUpload.NotSupportFont = null;
            this.btnUpload.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnUpload.NotSupportLanClientModel = false;
            this.btnUpload.NotSupportOfflineModel = false;
            this.btnUpload.NotSupportPartialClientModel = false;
            this.btnUpload.Selectable = false;
            this.btnUpload.Size = new System.Drawing.Size(124, 34);
            this.btnUpload.TabIndex = 10;
            this.btnUpload.Text = "        上传头像";
            this.btnUpload.ToolTipText = null;
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // picPhoto
            // 
            this.picPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPhoto.InitialImage = global::SignIn.Components.Properties.Resources.SignIn_DefaultPhoto;
            this.picPhoto.Location = new System.Drawing.Point(4, 9);
            this.picPhoto.Margin = new System.Windows.Forms.Padding(0);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(75, 75);
            this.picPhoto.TabIndex = 9;
            this.picPhoto.TabStop = false;
            this.picPhoto.Click += new System.EventHandler(this.picPhoto_Click);
            // 
            // btnDistributeRoom
            // 
            this.btnDistributeRoom.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton;
            this.btnDistributeRoom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDistributeRoom.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDistributeRoom.FlatAppearance.BorderSize = 0;
            this.btnDistributeRoom.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDistributeRoom.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDistributeRoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDistributeRoom.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDistributeRoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.btnDistributeRoom.Location = new System.Drawing.Point(450, 15);
            this.btnDistributeRoom.Margin = new System.Windows.Forms.Padding(0);
            this.btnDistributeRoom.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton_over;
            this.btnDistributeRoom.MouseEnterFont = null;
            this.btnDistributeRoom.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnDistributeRoom.Name = "btnDistributeRoom";
            this.btnDistributeRoom.NotSupportBackgroundImage = null;
            this.btnDistributeRoom.NotSupportFont = null;
            this.btnDistributeRoom.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnDistributeRoom.NotSupportLanClientModel = false;
            this.btnDistributeRoom.NotSupportOfflineModel = false;
            this.btnDistributeRoom.NotSupportPartialClientModel = false;
            this.btnDistributeRoom.Selectable = false;
            this.btnDistributeRoom.Size = new System.Drawing.Size(65, 65);
            this.btnDistributeRoom.TabIndex = 5;
            this.btnDistributeRoom.Text = "  分配    房间";
            this.btnDistributeRoom.ToolTipText = null;
            this.btnDistributeRoom.UseVisualStyleBackColor = true;
            this.btnDistributeRoom.Visible = false;
            this.btnDistributeRoom.Click += new System.EventHandler(this.btnDistributeRoom_Click);
            // 
            // btnViewDetail
            // 
            this.btnViewDetail.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton;
            this.btnViewDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnViewDetail.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnViewDetail.FlatAppearance.BorderSize = 0;
            this.btnViewDetail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnViewDetail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnViewDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewDetail.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnViewDetail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.btnViewDetail.Location = new System.Drawing.Point(210, 15);
            this.btnViewDetail.Margin = new System.Windows.Forms.Padding(0);
            this.btnViewDetail.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton_over;
            this.btnViewDetail.MouseEnterFont = null;
            this.btnViewDetail.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnViewDetail.Name = "btnViewDetail";
            this.btnViewDetail.NotSupportBackgroundImage = null;
            this.btnViewDetail.NotSupportFont = null;
            this.btnViewDetail.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnViewDetail.NotSupportLanClientModel = false;
            this.btnViewDetail.NotSupportOfflineModel = false;
            this.btnViewDetail.NotSupportPartialClientModel = false;
            this.btnViewDetail.Selectable = false;
            this.btnViewDetail.Size = new System.Drawing.Size(65, 65);
            this.btnViewDetail.TabIndex = 4;
            this.btnViewDetail.Text = "  查看    详情";
            this.btnViewDetail.ToolTipText = null;
            this.btnViewDetail.UseVisualStyleBackColor = true;
            this.btnViewDetail.Click += new System.EventHandler(this.btnViewDetail_Click);
            // 
            // btnSetPay
            // 
            this.btnSetPay.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton;
            this.btnSetPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSetPay.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSetPay.FlatAppearance.BorderSize = 0;
            this.btnSetPay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSetPay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSetPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetPay.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSetPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.btnSetPay.Location = new System.Drawing.Point(370, 15);
            this.btnSetPay.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetPay.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton_over;
            this.btnSetPay.MouseEnterFont = null;
            this.btnSetPay.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSetPay.Name = "btnSetPay";
            this.btnSetPay.NotSupportBackgroundImage = null;
            this.btnSetPay.NotSupportFont = null;
            this.btnSetPay.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSetPay.NotSupportLanClientModel = false;
            this.btnSetPay.NotSupportOfflineModel = false;
            this.btnSetPay.NotSupportPartialClientModel = false;
            this.btnSetPay.Selectable = false;
            this.btnSetPay.Size = new System.Drawing.Size(65, 65);
            this.btnSetPay.TabIndex = 3;
            this.btnSetPay.Text = " 设置    已付款";
            this.btnSetPay.ToolTipText = null;
            this.btnSetPay.UseVisualStyleBackColor = true;
            this.btnSetPay.Visible = false;
            this.btnSetPay.Click += new System.EventHandler(this.btnSetPay_Click);
            // 
            // btnCancelSignIn
            // 
            this.btnCancelSignIn.BackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton;
            this.btnCancelSignIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancelSignIn.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCancelSignIn.FlatAppearance.BorderSize = 0;
            this.btnCancelSignIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancelSignIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancelSignIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelSignIn.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancelSignIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(174)))), ((int)(((byte)(174)))));
            this.btnCancelSignIn.Location = new System.Drawing.Point(290, 15);
            this.btnCancelSignIn.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancelSignIn.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.SignIn_OperationButton_over;
            this.btnCancelSignIn.MouseEnterFont = null;
            this.btnCancelSignIn.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCancelSignIn.Name = "btnCancelSignIn";
            this.btnCancelSignIn.NotSupportBackgroundImage = null;
            this.btnCancelSignIn.NotSupportFont = null;
            this.btnCancelSignIn.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCancelSignIn.NotSupportLanClientModel = false;
            this.btnCancelSignIn.NotSupportOfflineModel = false;
            this.btnCancelSignIn.NotSupportPartialClientModel = false;
            this.btnCancelSignIn.Selectable = false;
            this.btnCancelSignIn.Size = new System.Drawing.Size(65, 65);
            this.btnCancelSignIn.TabIndex = 2;
            this.btnCancelSignIn.Text = " 设置    未签到";
            this.btnCancelSignIn.ToolTipText = null;
            this.btnCancelSignIn.UseVisualStyleBackColor = true;
            this.btnCancelSignIn.Click += new System.EventHandler(this.btnCancelSignIn_Click);
            // 
            // lblSuccess
            // 
            this.lblSuccess.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblSuccess.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(122)))), ((int)(((byte)(135)))));
            this.lblSuccess.Image = global::SignIn.Components.Properties.Resources.SignInSuccess_v1;
            this.lblSuccess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSuccess.Location = new System.Drawing.Point(50, 28);
            this.lblSuccess.Margin = new System.Windows.Forms.Padding(0);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(130, 36);
            this.lblSuccess.TabIndex = 1;
            this.lblSuccess.Text = "签到成功";
            this.lblSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tablePanelDetail
            // 
            this.tablePanelDetail.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.tablePanelDetail.ColumnCount = 5;
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tablePanelDetail.Controls.Add(this.panelLeftDetail, 1, 1);
            this.tablePanelDetail.Controls.Add(this.panelRightDetail, 3, 1);
            this.tablePanelDetail.Controls.Add(this.panelSplit, 2, 1);
            this.tablePanelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelDetail.Location = new System.Drawing.Point(20, 149);
            this.tablePanelDetail.Margin = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.tablePanelDetail.Name = "tablePanelDetail";
            this.tablePanelDetail.RowCount = 3;
            this.tablePanelDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tablePanelDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanelDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelDetail.Size = new System.Drawing.Size(984, 381);
            this.tablePanelDetail.TabIndex = 6;
            // 
            // panelLeftDetail
            // 
            this.panelLeftDetail.AutoScroll = true;
            this.panelLeftDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftDetail.Location = new System.Drawing.Point(30, 18);
            this.panelLeftDetail.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeftDetail.Name = "panelLeftDetail";
            this.panelLeftDetail.Size = new System.Drawing.Size(437, 343);
            this.panelLeftDetail.TabIndex = 0;
            // 
            // panelRightDetail
            // 
            this.panelRightDetail.AutoScroll = true;
            this.panelRightDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightDetail.Location = new System.Drawing.Point(517, 18);
            this.panelRightDetail.Margin = new System.Windows.Forms.Padding(0);
            this.panelRightDetail.Name = "panelRightDetail";
            this.panelRightDetail.Size = new System.Drawing.Size(437, 343);
            this.panelRightDetail.TabIndex = 1;
            // 
            // panelSplit
            // 
            this.panelSplit.BorderType = SignIn.Common.Enums.BorderType.Left;
            this.panelSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSplit.Location = new System.Drawing.Point(492, 18);
            this.panelSplit.Margin = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.panelSplit.Name = "panelSplit";
            this.panelSplit.Size = new System.Drawing.Size(25, 343);
            this.panelSplit.TabIndex = 2;
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // timerAutoPrint
            // 
            this.timerAutoPrint.Interval = 1000;
            this.timerAutoPrint.Tick += new System.EventHandler(this.timerAutoPrint_Tick);
            // 
            // timerFoucs
            // 
            this.timerFoucs.Interval = 300;
            this.timerFoucs.Tick += new System.EventHandler(this.timerFoucs_Tick);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // openUploadFileDialog
            // 
            this.openUploadFileDialog.Filter = "图片文件|*.jpg;*.jpeg;*.png";
            // 
            // UcSignInSuccessView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSignInSuccessView";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcSignInResult_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UcSignInSuccessView_KeyDown);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelMatchCard.ResumeLayout(false);
            this.panelMatchCard.PerformLayout();
            this.panelMatchCardInput.ResumeLayout(false);
            this.panelMatchCardInput.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.panelPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.tablePanelDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelBottom;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnContinue;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Timer timerWaiting;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnPrint;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.Timer timerAutoPrint;
        private System.Windows.Forms.Timer timerFoucs;
        private System.Windows.Forms.TextBox tbFocus;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelStatus;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnSave;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelMatchCard;
        private System.Windows.Forms.Label lblMatchCardTitle;
        private System.Windows.Forms.Panel panelMatchCardInput;
        private SignIn.Components.BaseControls.TipTextBox tbInput;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnSaveCard;
        private System.Windows.Forms.Label lblSkipMatch;
        private System.Windows.Forms.Label lblSuccess;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancelSignIn;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnSetPay;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnDistributeRoom;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnViewDetail;
        private System.Windows.Forms.Panel panelPhoto;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnPhotograph;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnUpload;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.OpenFileDialog openUploadFileDialog;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tablePanelDetail;
        private System.Windows.Forms.Panel panelLeftDetail;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelRightDetail;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelSplit;
        private System.Windows.Forms.Label lblRepeat;
    }
}
