namespace ExpApp
{
    partial class ExpAppMain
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuElem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuElemChangeText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemFont = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemBgColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuElemTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuElemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.labVer = new System.Windows.Forms.Label();
            this.panelToolLeft = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTools = new System.Windows.Forms.Panel();
            this.btnSignInSetting = new System.Windows.Forms.Button();
            this.btnTopShrink = new System.Windows.Forms.Button();
            this.btnWelcomeSrc = new System.Windows.Forms.Button();
            this.btnSignInResultSetting = new System.Windows.Forms.Button();
            this.btnTb = new System.Windows.Forms.Button();
            this.btnYl = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.monitorOwnerProcessTimer = new System.Windows.Forms.Timer(this.components);
            this.btnLeftShrink = new System.Windows.Forms.Button();
            this.panelCantUse = new System.Windows.Forms.Panel();
            this.panelShowProgress = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnReturnEdit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSaoma = new System.Windows.Forms.Button();
            this.btnSrcWel = new System.Windows.Forms.Button();
            this.btnJianPan = new System.Windows.Forms.Button();
            this.tableLayoutPanelMenu = new System.Windows.Forms.TableLayoutPanel();
            this.btnScanQrcodeSetting = new System.Windows.Forms.Button();
            this.btnKeyboardSetting = new System.Windows.Forms.Button();
            this.timerHideMenu = new System.Windows.Forms.Timer(this.components);
            this.menuElem.SuspendLayout();
            this.panelTools.SuspendLayout();
            this.panelShowProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuElem
            // 
            this.menuElem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuElemChangeText,
            this.menuElemFont,
            this.menuElemColor,
            this.menuElemBgColor,
            this.toolStripSeparator1,
            this.menuElemTop,
            this.menuElemDel});
            this.menuElem.Name = "menuElem";
            this.menuElem.Size = new System.Drawing.Size(149, 142);
            // 
            // menuElemChangeText
            // 
            this.menuElemChangeText.Name = "menuElemChangeText";
            this.menuElemChangeText.Size = new System.Drawing.Size(148, 22);
            this.menuElemChangeText.Text = "修改文字内容";
            this.menuElemChangeText.Click += new System.EventHandler(this.ElemTextChange);
            // 
            // menuElemFont
            // 
            this.menuElemFont.Name = "menuElemFont";
            this.menuElemFont.Size = new System.Drawing.Size(148, 22);
            this.menuElemFont.Text = "设置文字样式";
            this.menuElemFont.Click += new System.EventHandler(this.ElemFontChange);
            // 
            // menuElemColor
            // 
            this.menuElemColor.Name = "menuElemColor";
            this.menuElemColor.Size = new System.Drawing.Size(148, 22);
            this.menuElemColor.Text = "设置字体颜色";
            this.menuElemColor.Click += new System.EventHandler(this.ElemColorChange);
            // 
            // menuElemBgColor
            // 
            this.menuElemBgColor.Name = "menuElemBgColor";
            this.menuElemBgColor.Size = new System.Drawing.Size(148, 22);
            this.menuElemBgColor.Text = "设置背景颜色";
            this.menuElemBgColor.Click += new System.EventHandler(this.menuElemBgColor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // menuElemTop
            // 
            this.menuElemTop.Name = "menuElemTop";
            this.menuElemTop.Size = new System.Drawing.Size(148, 22);
            this.menuElemTop.Text = "置顶";
            this.menuElemTop.Click += new System.EventHandler(this.ElemTop);
            // 
            // menuElemDel
            // 
            this.menuElemDel.Name = "menuElemDel";
            this.menuElemDel.Size = new System.Drawing.Size(148, 22);
            this.menuElemDel.Text = "删除";
            this.menuElemDel.Click += new System.EventHandler(this.ElemDel);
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
            // panelToolLeft
            // 
            this.panelToolLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelToolLeft.AutoScroll = true;
            this.panelToolLeft.BackColor = System.Drawing.Color.Transparent;
            this.panelToolLeft.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelToolLeft.Location = new System.Drawing.Point(0, 120);
            this.panelToolLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelToolLeft.Name = "panelToolLeft";
            this.panelToolLeft.Size = new System.Drawing.Size(122, 265);
            this.panelToolLeft.TabIndex = 21;
            this.panelToolLeft.WrapContents = false;
            // 
            // panelTools
            // 
            this.panelTools.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelTools.BackColor = System.Drawing.Color.Transparent;
            this.panelTools.Controls.Add(this.btnSignInSetting);
            this.panelTools.Controls.Add(this.btnTopShrink);
            this.panelTools.Controls.Add(this.btnWelcomeSrc);
            this.panelTools.Controls.Add(this.btnSignInResultSetting);
            this.panelTools.Controls.Add(this.btnTb);
            this.panelTools.Controls.Add(this.btnYl);
            this.panelTools.Controls.Add(this.btnOk);
            this.panelTools.Controls.Add(this.btnClose);
            this.panelTools.Location = new System.Drawing.Point(270, 0);
            this.panelTools.Margin = new System.Windows.Forms.Padding(0);
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(712, 128);
            this.panelTools.TabIndex = 12;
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
            // btnTb
            // 
            this.btnTb.BackColor = System.Drawing.Color.Transparent;
            this.btnTb.BackgroundImage = global::ExpApp.Properties.Resources.tt_tb;
            this.btnTb.FlatAppearance.BorderSize = 0;
            this.btnTb.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnTb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTb.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTb.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTb.Location = new System.Drawing.Point(304, 41);
            this.btnTb.Margin = new System.Windows.Forms.Padding(0);
            this.btnTb.Name = "btnTb";
            this.btnTb.Size = new System.Drawing.Size(102, 87);
            this.btnTb.TabIndex = 10;
            this.btnTb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTb.UseVisualStyleBackColor = false;
            this.btnTb.Click += new System.EventHandler(this.btnTb_Click);
            // 
            // btnYl
            // 
            this.btnYl.BackColor = System.Drawing.Color.Transparent;
            this.btnYl.BackgroundImage = global::ExpApp.Properties.Resources.tt_yl;
            this.btnYl.FlatAppearance.BorderSize = 0;
            this.btnYl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnYl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYl.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnYl.Location = new System.Drawing.Point(406, 41);
            this.btnYl.Margin = new System.Windows.Forms.Padding(0);
            this.btnYl.Name = "btnYl";
            this.btnYl.Size = new System.Drawing.Size(102, 87);
            this.btnYl.TabIndex = 11;
            this.btnYl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnYl.UseVisualStyleBackColor = false;
            this.btnYl.Click += new System.EventHandler(this.btnBackToView_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::ExpApp.Properties.Resources.tt_bc;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOk.Location = new System.Drawing.Point(508, 41);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(102, 87);
            this.btnOk.TabIndex = 6;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            // btnLeftShrink
            // 
            this.btnLeftShrink.BackColor = System.Drawing.Color.Transparent;
            this.btnLeftShrink.BackgroundImage = global::ExpApp.Properties.Resources.btnLeftShrink2;
            this.btnLeftShrink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLeftShrink.FlatAppearance.BorderSize = 0;
            this.btnLeftShrink.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLeftShrink.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLeftShrink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeftShrink.Location = new System.Drawing.Point(122, 200);
            this.btnLeftShrink.Margin = new System.Windows.Forms.Padding(0);
            this.btnLeftShrink.Name = "btnLeftShrink";
            this.btnLeftShrink.Size = new System.Drawing.Size(33, 46);
            this.btnLeftShrink.TabIndex = 30;
            this.btnLeftShrink.TabStop = false;
            this.btnLeftShrink.UseVisualStyleBackColor = false;
            this.btnLeftShrink.Click += new System.EventHandler(this.picLeftShowHide_Click);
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
            // btnReturnEdit
            // 
            this.btnReturnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnReturnEdit.BackgroundImage = global::ExpApp.Properties.Resources.关闭02;
            this.btnReturnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnReturnEdit.FlatAppearance.BorderSize = 0;
            this.btnReturnEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnReturnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturnEdit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturnEdit.Location = new System.Drawing.Point(1054, 9);
            this.btnReturnEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnReturnEdit.Name = "btnReturnEdit";
            this.btnReturnEdit.Size = new System.Drawing.Size(50, 50);
            this.btnReturnEdit.TabIndex = 13;
            this.btnReturnEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReturnEdit.UseVisualStyleBackColor = false;
            this.btnReturnEdit.Click += new System.EventHandler(this.btnReturnEdit_Click);
            this.btnReturnEdit.MouseEnter += new System.EventHandler(this.btnReturnEdit_MouseEnter);
            this.btnReturnEdit.MouseLeave += new System.EventHandler(this.btnReturnEdit_MouseLeave);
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
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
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
            this.btnSaoma.Click += new System.EventHandler(this.btnSaoma_Click);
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
            this.btnSrcWel.Text = GoBackTitle;
            this.btnSrcWel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSrcWel.UseVisualStyleBackColor = false;
            this.btnSrcWel.Click += new System.EventHandler(this.btnSrcWel_Click);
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
            this.btnJianPan.Click += new System.EventHandler(this.showKeyb_Click);
            // 
            // tableLayoutPanelMenu
            // 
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
            this.btnScanQrcodeSetting.Location = new System.Drawing.Point(0, 50);
            this.btnScanQrcodeSetting.Margin = new System.Windows.Forms.Padding(0);
            this.btnScanQrcodeSetting.Name = "btnScanQrcodeSetting";
            this.btnScanQrcodeSetting.Size = new System.Drawing.Size(100, 50);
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
            this.btnKeyboardSetting.Location = new System.Drawing.Point(0, 0);
            this.btnKeyboardSetting.Margin = new System.Windows.Forms.Padding(0);
            this.btnKeyboardSetting.Name = "btnKeyboardSetting";
            this.btnKeyboardSetting.Size = new System.Drawing.Size(100, 50);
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
            // ExpAppMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1111, 535);
            this.Controls.Add(this.tableLayoutPanelMenu);
            this.Controls.Add(this.btnLeftShrink);
            this.Controls.Add(this.panelCantUse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelShowProgress);
            this.Controls.Add(this.btnReturnEdit);
            this.Controls.Add(this.panelToolLeft);
            this.Controls.Add(this.panelTools);
            this.Controls.Add(this.labVer);
            this.Name = "ExpAppMain";
            this.ShowInTaskbar = false;
            this.Text = "31会议助手签到扩展屏";
            this.menuElem.ResumeLayout(false);
            this.panelTools.ResumeLayout(false);
            this.panelShowProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanelMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelTools;
        private System.Windows.Forms.ContextMenuStrip menuElem;
        private System.Windows.Forms.ToolStripMenuItem menuElemChangeText;
        private System.Windows.Forms.ToolStripMenuItem menuElemFont;
        private System.Windows.Forms.ToolStripMenuItem menuElemColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuElemDel;
        private System.Windows.Forms.Label labVer;
        private System.Windows.Forms.FlowLayoutPanel panelToolLeft;
        private System.Windows.Forms.ToolStripMenuItem menuElemTop;
        private System.Windows.Forms.Button btnJianPan;
        private System.Windows.Forms.Button btnSrcWel;
        private System.Windows.Forms.Button btnReturnEdit;
        private System.Windows.Forms.Panel panelShowProgress;
        private System.Windows.Forms.ToolStripMenuItem menuElemBgColor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnSaoma;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelCantUse;
        private System.Windows.Forms.Timer monitorOwnerProcessTimer;
        private System.Windows.Forms.Button btnLeftShrink;
        private System.Windows.Forms.Button btnWelcomeSrc;
        private System.Windows.Forms.Button btnSignInResultSetting;
        private System.Windows.Forms.Button btnTb;
        private System.Windows.Forms.Button btnYl;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnTopShrink;
        private System.Windows.Forms.Button btnSignInSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMenu;
        private System.Windows.Forms.Button btnKeyboardSetting;
        private System.Windows.Forms.Button btnScanQrcodeSetting;
        private System.Windows.Forms.Timer timerHideMenu;
    }
}
