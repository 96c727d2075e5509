namespace SignIn.ChestCardDesigner
{
    partial class UcDesigner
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
            this.components = new System.ComponentModel.Container();
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnSaveAs = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnApplyTo = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnPrintTest = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnSave = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblGoback = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelSystemDesigns = new System.Windows.Forms.Panel();
            this.ucChestCardDesignSmallCellEmpty = new SignIn.Components.BaseControls.UcChestCardDesignSmallCell();
            this.lblTemplateCount = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnVAverage = new SignIn.Components.BaseControls.DisabledStyleExButton();
            this.btnHAverage = new SignIn.Components.BaseControls.DisabledStyleExButton();
            this.btnAntiClockwise90 = new System.Windows.Forms.Button();
            this.btnClockwise90 = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelContainer = new SignIn.Components.BaseControls.AutoDrawShadowPanelEx();
            this.tableLayoutPanelSize = new System.Windows.Forms.TableLayoutPanel();
            this.panelSize = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.tbCanvasHeight = new SignIn.Components.BaseControls.NumberTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbCanvasWidth = new SignIn.Components.BaseControls.NumberTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panelOpenDuplexPrint = new System.Windows.Forms.Panel();
            this.switchButtonOpenDuplexPrint = new SignIn.Components.BaseControls.SwitchButton();
            this.label19 = new System.Windows.Forms.Label();
            this.TabControl = new SignIn.Components.BaseControls.SpotGroupTabControlEx();
            this.tabPageField = new System.Windows.Forms.TabPage();
            this.ntbCorrectPrintOffsetX = new SignIn.Components.BaseControls.NumberTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.lblFieldTitle = new System.Windows.Forms.Label();
            this.lblAdviseSize = new System.Windows.Forms.Label();
            this.panelUploadBackgroundImage = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.ucImagePreviewEditLayer = new UcImagePreviewEditLayer();
            this.picUploadBackgroundImage = new System.Windows.Forms.PictureBox();
            this.lblUploadBackgroundImage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.panelAverage = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelAlign = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAlignRight = new System.Windows.Forms.Button();
            this.btnAlignVCenter = new System.Windows.Forms.Button();
            this.btnAlignLeft = new System.Windows.Forms.Button();
            this.btnAlignBottom = new System.Windows.Forms.Button();
            this.btnAlignHorizontalCenter = new System.Windows.Forms.Button();
            this.btnAlignTop = new System.Windows.Forms.Button();
            this.panelSingleOperateArea = new System.Windows.Forms.Panel();
            this.panelFontArea = new System.Windows.Forms.Panel();
            this.switchButtonFontAutoSize = new SignIn.Components.BaseControls.SwitchButton();
            this.panelCustomeText = new System.Windows.Forms.Panel();
            this.tbCustomeText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnTextAlignRight = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnTextAlignCenter = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnTextAlignLeft = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnFontUnderLine = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnFontItalic = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnFontBold = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.ntbFontSize = new System.Windows.Forms.NumericUpDown();
            this.cbFont = new System.Windows.Forms.ComboBox();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbHeight = new SignIn.Components.BaseControls.NumberTextBox();
            this.tbWidth = new SignIn.Components.BaseControls.NumberTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbY = new SignIn.Components.BaseControls.NumberTextBox();
            this.tbX = new SignIn.Components.BaseControls.NumberTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelChangeCanvas = new System.Windows.Forms.Panel();
            this.btnChangeToSideCanvas = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnChangeToFrontCanvas = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.panelTopScaleOuter = new System.Windows.Forms.Panel();
            this.panelTopScaleInner = new System.Windows.Forms.Panel();
            this.topScaleRuler = new UcScaleRuler();
            this.panelLeftScaleOuter = new System.Windows.Forms.Panel();
            this.panelLeftScaleInner = new System.Windows.Forms.Panel();
            this.leftScaleRuler = new UcScaleRuler();
            this.contextMenuStripApply = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.applyToSpotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyToJoinsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelSystemDesigns.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.tableLayoutPanelSize.SuspendLayout();
            this.panelSize.SuspendLayout();
            this.panelOpenDuplexPrint.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.tabPageField.SuspendLayout();
            this.panelUploadBackgroundImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUploadBackgroundImage)).BeginInit();
            this.tabPageProperties.SuspendLayout();
            this.panelAverage.SuspendLayout();
            this.panelAlign.SuspendLayout();
            this.panelSingleOperateArea.SuspendLayout();
            this.panelFontArea.SuspendLayout();
            this.panelCustomeText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbFontSize)).BeginInit();
            this.panelChangeCanvas.SuspendLayout();
            this.panelTopScaleOuter.SuspendLayout();
            this.panelTopScaleInner.SuspendLayout();
            this.panelLeftScaleOuter.SuspendLayout();
            this.panelLeftScaleInner.SuspendLayout();
            this.contextMenuStripApply.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.panelTop.Controls.Add(this.btnSaveAs);
            this.panelTop.Controls.Add(this.btnApplyTo);
            this.panelTop.Controls.Add(this.btnPrintTest);
            this.panelTop.Controls.Add(this.btnSave);
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.lblGoback);
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1440, 50);
            this.panelTop.TabIndex = 6;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.ActionDescription = null;
            this.btnSaveAs.ActionName = null;
            this.btnSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAs.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveAs.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_btn_save;
            this.btnSaveAs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSaveAs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveAs.FlatAppearance.BorderSize = 0;
            this.btnSaveAs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAs.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveAs.ForeColor = System.Drawing.Color.White;
            this.btnSaveAs.Location = new System.Drawing.Point(1161, 10);
            this.btnSaveAs.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveAs.MouseEnterBackgroundImage = null;
            this.btnSaveAs.MouseEnterFont = null;
            this.btnSaveAs.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.NotSupportBackgroundImage = null;
            this.btnSaveAs.NotSupportFont = null;
            this.btnSaveAs.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSaveAs.NotSupportLanClientModel = false;
            this.btnSaveAs.NotSupportOfflineModel = false;
            this.btnSaveAs.NotSupportPartialClientModel = false;
            this.btnSaveAs.Selectable = false;
            this.btnSaveAs.Size = new System.Drawing.Size(81, 30);
            this.btnSaveAs.TabIndex = 7;
            this.btnSaveAs.Text = global::SignIn.Framework.Resource.SR.GetResource("另存为");
            this.btnSaveAs.AccessibleName = "另存为";
            this.btnSaveAs.ToolTipText = null;
            this.btnSaveAs.UseVisualStyleBackColor = false;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnApplyTo
            // 
            this.btnApplyTo.ActionDescription = null;
            this.btnApplyTo.ActionName = null;
            this.btnApplyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyTo.BackColor = System.Drawing.Color.Transparent;
            this.btnApplyTo.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_btn_save;
            this.btnApplyTo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnApplyTo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplyTo.FlatAppearance.BorderSize = 0;
            this.btnApplyTo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnApplyTo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnApplyTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyTo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnApplyTo.ForeColor = System.Drawing.Color.White;
            this.btnApplyTo.Location = new System.Drawing.Point(1251, 10);
            this.btnApplyTo.Margin = new System.Windows.Forms.Padding(0);
            this.btnApplyTo.MouseEnterBackgroundImage = null;
            this.btnApplyTo.MouseEnterFont = null;
            this.btnApplyTo.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnApplyTo.Name = "btnApplyTo";
            this.btnApplyTo.NotSupportBackgroundImage = null;
            this.btnApplyTo.NotSupportFont = null;
            this.btnApplyTo.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnApplyTo.NotSupportLanClientModel = false;
            this.btnApplyTo.NotSupportOfflineModel = false;
            this.btnApplyTo.NotSupportPartialClientModel = false;
            this.btnApplyTo.Selectable = false;
            this.btnApplyTo.Size = new System.Drawing.Size(81, 30);
            this.btnApplyTo.TabIndex = 6;
            this.btnApplyTo.Text = global::SignIn.Framework.Resource.SR.GetResource("应用");
            this.btnApplyTo.AccessibleName = "应用";
            this.btnApplyTo.ToolTipText = null;
            this.btnApplyTo.UseVisualStyleBackColor = false;
            this.btnApplyTo.Click += new System.EventHandler(this.btnApplyTo_Click);
            this.btnApplyTo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnApplyTo_MouseClick);
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.ActionDescription = global::SignIn.Framework.Resource.SR.GetResource("打印");
            this.btnPrintTest.ActionName = "Print";
            this.btnPrintTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintTest.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintTest.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_btn_save;
            this.btnPrintTest.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPrintTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintTest.FlatAppearance.BorderSize = 0;
            this.btnPrintTest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrintTest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrintTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintTest.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPrintTest.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Location = new System.Drawing.Point(1341, 10);
            this.btnPrintTest.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrintTest.MouseEnterBackgroundImage = null;
            this.btnPrintTest.MouseEnterFont = null;
            this.btnPrintTest.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.NotSupportBackgroundImage = null;
            this.btnPrintTest.NotSupportFont = null;
            this.btnPrintTest.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnPrintTest.NotSupportLanClientModel = false;
            this.btnPrintTest.NotSupportOfflineModel = false;
            this.btnPrintTest.NotSupportPartialClientModel = false;
            this.btnPrintTest.Selectable = false;
            this.btnPrintTest.Size = new System.Drawing.Size(81, 30);
            this.btnPrintTest.TabIndex = 5;
            this.btnPrintTest.Text = global::SignIn.Framework.Resource.SR.GetResource("打印测试");
            this.btnPrintTest.AccessibleName = "打印测试";
            this.btnPrintTest.ToolTipText = null;
            this.btnPrintTest.UseVisualStyleBackColor = false;
            this.btnPrintTest.Click += new System.EventHandler(this.btnPrintTest_Click);
            // 
            // btnSave
            // 
            this.btnSave.ActionDescription = null;
            this.btnSave.ActionName = null;
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_btn_save;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(1071, 10);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.MouseEnterBackgroundImage = null;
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
            this.btnSave.Size = new System.Drawing.Size(81, 30);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = global::SignIn.Framework.Resource.SR.GetResource("保存");
            this.btnSave.AccessibleName = "保存";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Image = global::SignIn.ChestCardDesigner.Properties.Resources.icon_edit1;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTitle.Location = new System.Drawing.Point(82, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(264, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = global::SignIn.Framework.Resource.SR.GetResource("2017 ZalmeRen 全球设计盛会     ");
            this.lblTitle.AccessibleName = "2017 ZalmeRen 全球设计盛会     ";
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // lblGoback
            // 
            this.lblGoback.AutoSize = true;
            this.lblGoback.BackColor = System.Drawing.Color.Transparent;
            this.lblGoback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGoback.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblGoback.ForeColor = System.Drawing.Color.White;
            this.lblGoback.Location = new System.Drawing.Point(21, 16);
            this.lblGoback.Name = "lblGoback";
            this.lblGoback.Size = new System.Drawing.Size(55, 20);
            this.lblGoback.TabIndex = 0;
            this.lblGoback.Text = "<  返回";
            this.lblGoback.Click += new System.EventHandler(this.lblGoback_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.panelLeft.Controls.Add(this.panelSystemDesigns);
            this.panelLeft.Controls.Add(this.lblTemplateCount);
            this.panelLeft.Location = new System.Drawing.Point(0, 51);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(150, 849);
            this.panelLeft.TabIndex = 7;
            // 
            // panelSystemDesigns
            // 
            this.panelSystemDesigns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelSystemDesigns.AutoScroll = true;
            this.panelSystemDesigns.Controls.Add(this.ucChestCardDesignSmallCellEmpty);
            this.panelSystemDesigns.Location = new System.Drawing.Point(0, 50);
            this.panelSystemDesigns.Margin = new System.Windows.Forms.Padding(0);
            this.panelSystemDesigns.Name = "panelSystemDesigns";
            this.panelSystemDesigns.Size = new System.Drawing.Size(168, 800);
            this.panelSystemDesigns.TabIndex = 2;
            this.toolTip.SetToolTip(this.panelSystemDesigns, global::SignIn.Framework.Resource.SR.GetResource("通过鼠标滚轮滑动上下翻动模板"));
            this.panelSystemDesigns.Click += new System.EventHandler(this.panelSystemDesigns_Click);
            // 
            // ucChestCardDesignSmallCellEmpty
            // 
            this.ucChestCardDesignSmallCellEmpty.BackColor = System.Drawing.Color.Transparent;
            this.ucChestCardDesignSmallCellEmpty.BorderColor = System.Drawing.Color.Empty;
            this.ucChestCardDesignSmallCellEmpty.Location = new System.Drawing.Point(20, 0);
            this.ucChestCardDesignSmallCellEmpty.Margin = new System.Windows.Forms.Padding(0);
            this.ucChestCardDesignSmallCellEmpty.Name = "ucChestCardDesignSmallCellEmpty";
            this.ucChestCardDesignSmallCellEmpty.Selected = false;
            this.ucChestCardDesignSmallCellEmpty.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(189)))), ((int)(((byte)(156)))));
            this.ucChestCardDesignSmallCellEmpty.Size = new System.Drawing.Size(110, 150);
            this.ucChestCardDesignSmallCellEmpty.TabIndex = 3;
            this.ucChestCardDesignSmallCellEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ucChestCardDesignSmallCellEmpty.Thumb = null;
            this.ucChestCardDesignSmallCellEmpty.Title = global::SignIn.Framework.Resource.SR.GetResource("空白模板");
            this.ucChestCardDesignSmallCellEmpty.TitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.ucChestCardDesignSmallCellEmpty.SelectStateChanged += new System.EventHandler<SignIn.Framework.EventArgs.SelectStateChangedEventArgs>(this.ucChestCardDesignSmallCellEmpty_SelectStateChanged);
            this.ucChestCardDesignSmallCellEmpty.Click += new System.EventHandler(this.ucChestCardDesignSmallCellEmpty_Click);
            // 
            // lblTemplateCount
            // 
            this.lblTemplateCount.AutoSize = true;
            this.lblTemplateCount.BackColor = System.Drawing.Color.Transparent;
            this.lblTemplateCount.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTemplateCount.ForeColor = System.Drawing.Color.White;
            this.lblTemplateCount.Location = new System.Drawing.Point(37, 15);
            this.lblTemplateCount.Name = "lblTemplateCount";
            this.lblTemplateCount.Size = new System.Drawing.Size(69, 20);
            this.lblTemplateCount.TabIndex = 1;
            this.lblTemplateCount.Text = global::SignIn.Framework.Resource.SR.GetResource("模板库(5)");
            this.lblTemplateCount.AccessibleName = "模板库(5)";
            // 
            // btnVAverage
            // 
            this.btnVAverage.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_VAverage;
            this.btnVAverage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnVAverage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVAverage.DisabledBackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_VAverage_disabled;
            this.btnVAverage.FlatAppearance.BorderSize = 0;
            this.btnVAverage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVAverage.Location = new System.Drawing.Point(120, 3);
            this.btnVAverage.Margin = new System.Windows.Forms.Padding(0);
            this.btnVAverage.Name = "btnVAverage";
            this.btnVAverage.Size = new System.Drawing.Size(20, 20);
            this.btnVAverage.TabIndex = 13;
            this.toolTip.SetToolTip(this.btnVAverage, global::SignIn.Framework.Resource.SR.GetResource("垂直均分"));
            this.btnVAverage.UseVisualStyleBackColor = true;
            this.btnVAverage.Click += new System.EventHandler(this.btnVAverage_Click);
            // 
            // btnHAverage
            // 
            this.btnHAverage.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_HAverage;
            this.btnHAverage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnHAverage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHAverage.DisabledBackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_HAverage_disabled;
            this.btnHAverage.FlatAppearance.BorderSize = 0;
            this.btnHAverage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHAverage.Location = new System.Drawing.Point(70, 3);
            this.btnHAverage.Margin = new System.Windows.Forms.Padding(0);
            this.btnHAverage.Name = "btnHAverage";
            this.btnHAverage.Size = new System.Drawing.Size(20, 20);
            this.btnHAverage.TabIndex = 12;
            this.toolTip.SetToolTip(this.btnHAverage, global::SignIn.Framework.Resource.SR.GetResource("水平均分"));
            this.btnHAverage.UseVisualStyleBackColor = true;
            this.btnHAverage.Click += new System.EventHandler(this.btnHAverage_Click);
            // 
            // btnAntiClockwise90
            // 
            this.btnAntiClockwise90.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_AntiClockwise;
            this.btnAntiClockwise90.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAntiClockwise90.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAntiClockwise90.FlatAppearance.BorderSize = 0;
            this.btnAntiClockwise90.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAntiClockwise90.Location = new System.Drawing.Point(136, 120);
            this.btnAntiClockwise90.Margin = new System.Windows.Forms.Padding(0);
            this.btnAntiClockwise90.Name = "btnAntiClockwise90";
            this.btnAntiClockwise90.Size = new System.Drawing.Size(55, 25);
            this.btnAntiClockwise90.TabIndex = 54;
            this.toolTip.SetToolTip(this.btnAntiClockwise90, global::SignIn.Framework.Resource.SR.GetResource("逆时针旋转90°"));
            this.btnAntiClockwise90.UseVisualStyleBackColor = true;
            this.btnAntiClockwise90.Click += new System.EventHandler(this.btnAntiClockwise90_Click);
            // 
            // btnClockwise90
            // 
            this.btnClockwise90.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_Clockwise;
            this.btnClockwise90.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClockwise90.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClockwise90.FlatAppearance.BorderSize = 0;
            this.btnClockwise90.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClockwise90.Location = new System.Drawing.Point(71, 120);
            this.btnClockwise90.Margin = new System.Windows.Forms.Padding(0);
            this.btnClockwise90.Name = "btnClockwise90";
            this.btnClockwise90.Size = new System.Drawing.Size(55, 25);
            this.btnClockwise90.TabIndex = 53;
            this.toolTip.SetToolTip(this.btnClockwise90, global::SignIn.Framework.Resource.SR.GetResource("顺时针旋转90°"));
            this.btnClockwise90.UseVisualStyleBackColor = true;
            this.btnClockwise90.Click += new System.EventHandler(this.btnClockwise90_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = global::SignIn.Framework.Resource.SR.GetResource("图片文件|*.jpg;*.png;*.bmp");
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.AutoScroll = true;
            this.panelMain.Controls.Add(this.tableLayoutPanelMain);
            this.panelMain.Location = new System.Drawing.Point(150, 50);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1290, 850);
            this.panelMain.TabIndex = 8;
            this.panelMain.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.panelContainer, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panelTopScaleOuter, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.panelLeftScaleOuter, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1290, 850);
            this.tableLayoutPanelMain.TabIndex = 11;
            // 
            // panelContainer
            // 
            this.panelContainer.AutoScroll = true;
            this.panelContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelContainer.Controls.Add(this.tableLayoutPanelSize);
            this.panelContainer.Controls.Add(this.TabControl);
            this.panelContainer.Controls.Add(this.panelChangeCanvas);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(30, 30);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(1260, 820);
            this.panelContainer.TabIndex = 10;
            this.panelContainer.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panelContainer_Scroll);
            this.panelContainer.SizeChanged += new System.EventHandler(this.panelContainer_SizeChanged);
            this.panelContainer.Click += new System.EventHandler(this.panelContainer_Click);
            // 
            // tableLayoutPanelSize
            // 
            this.tableLayoutPanelSize.ColumnCount = 2;
            this.tableLayoutPanelSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelSize.Controls.Add(this.panelSize, 0, 0);
            this.tableLayoutPanelSize.Controls.Add(this.panelOpenDuplexPrint, 1, 0);
            this.tableLayoutPanelSize.Location = new System.Drawing.Point(172, 353);
            this.tableLayoutPanelSize.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.tableLayoutPanelSize.Name = "tableLayoutPanelSize";
            this.tableLayoutPanelSize.RowCount = 1;
            this.tableLayoutPanelSize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSize.Size = new System.Drawing.Size(350, 30);
            this.tableLayoutPanelSize.TabIndex = 3;
            // 
            // panelSize
            // 
            this.panelSize.Controls.Add(this.label17);
            this.panelSize.Controls.Add(this.tbCanvasHeight);
            this.panelSize.Controls.Add(this.label18);
            this.panelSize.Controls.Add(this.label16);
            this.panelSize.Controls.Add(this.tbCanvasWidth);
            this.panelSize.Controls.Add(this.label15);
            this.panelSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.panelSize.Location = new System.Drawing.Point(0, 0);
            this.panelSize.Margin = new System.Windows.Forms.Padding(0);
            this.panelSize.Name = "panelSize";
            this.panelSize.Size = new System.Drawing.Size(230, 30);
            this.panelSize.TabIndex = 0;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(196, 7);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(30, 17);
            this.label17.TabIndex = 54;
            this.label17.Text = "mm";
            // 
            // tbCanvasHeight
            // 
            this.tbCanvasHeight.Location = new System.Drawing.Point(140, 4);
            this.tbCanvasHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbCanvasHeight.MaxValue = new System.Nullable<double>(((double)(500D)));
            this.tbCanvasHeight.MinValue = new System.Nullable<double>(((double)(0D)));
            this.tbCanvasHeight.Name = "tbCanvasHeight";
            this.tbCanvasHeight.ShowBorder = false;
            this.tbCanvasHeight.Size = new System.Drawing.Size(55, 23);
            this.tbCanvasHeight.TabIndex = 53;
            this.tbCanvasHeight.TipColor = System.Drawing.SystemColors.Highlight;
            this.tbCanvasHeight.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCanvasHeight.TipText = "";
            this.tbCanvasHeight.TextChanged += new System.EventHandler(this.tbCanvasHeight_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label18.Location = new System.Drawing.Point(119, 7);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(20, 17);
            this.label18.TabIndex = 52;
            this.label18.Text = global::SignIn.Framework.Resource.SR.GetResource("高");
            this.label18.AccessibleName = "高";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(83, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(30, 17);
            this.label16.TabIndex = 51;
            this.label16.Text = "mm";
            // 
            // tbCanvasWidth
            // 
            this.tbCanvasWidth.Location = new System.Drawing.Point(27, 4);
            this.tbCanvasWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbCanvasWidth.MaxValue = new System.Nullable<double>(((double)(500D)));
            this.tbCanvasWidth.MinValue = new System.Nullable<double>(((double)(1D)));
            this.tbCanvasWidth.Name = "tbCanvasWidth";
            this.tbCanvasWidth.ShowBorder = false;
            this.tbCanvasWidth.Size = new System.Drawing.Size(55, 23);
            this.tbCanvasWidth.TabIndex = 50;
            this.tbCanvasWidth.TipColor = System.Drawing.SystemColors.Highlight;
            this.tbCanvasWidth.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbCanvasWidth.TipText = "";
            this.tbCanvasWidth.TextChanged += new System.EventHandler(this.tbCanvasWidth_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label15.Location = new System.Drawing.Point(6, 7);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(20, 17);
            this.label15.TabIndex = 49;
            this.label15.Text = global::SignIn.Framework.Resource.SR.GetResource("宽");
            this.label15.AccessibleName = "宽";
            // 
            // panelOpenDuplexPrint
            // 
            this.panelOpenDuplexPrint.Controls.Add(this.switchButtonOpenDuplexPrint);
            this.panelOpenDuplexPrint.Controls.Add(this.label19);
            this.panelOpenDuplexPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelOpenDuplexPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.panelOpenDuplexPrint.Location = new System.Drawing.Point(230, 0);
            this.panelOpenDuplexPrint.Margin = new System.Windows.Forms.Padding(0);
            this.panelOpenDuplexPrint.Name = "panelOpenDuplexPrint";
            this.panelOpenDuplexPrint.Size = new System.Drawing.Size(120, 30);
            this.panelOpenDuplexPrint.TabIndex = 1;
            // 
            // switchButtonOpenDuplexPrint
            // 
            this.switchButtonOpenDuplexPrint.ClosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.switchButtonOpenDuplexPrint.ClosedForeColor = System.Drawing.Color.White;
            this.switchButtonOpenDuplexPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.switchButtonOpenDuplexPrint.Location = new System.Drawing.Point(65, 2);
            this.switchButtonOpenDuplexPrint.Name = "switchButtonOpenDuplexPrint";
            this.switchButtonOpenDuplexPrint.Opened = false;
            this.switchButtonOpenDuplexPrint.OpenedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(189)))), ((int)(((byte)(156)))));
            this.switchButtonOpenDuplexPrint.OpenedForeColor = System.Drawing.Color.White;
            this.switchButtonOpenDuplexPrint.ShowText = false;
            this.switchButtonOpenDuplexPrint.Size = new System.Drawing.Size(50, 25);
            this.switchButtonOpenDuplexPrint.TabIndex = 54;
            this.switchButtonOpenDuplexPrint.SwitchStateChanged += new System.EventHandler(this.switchButtonOpenDuplexPrint_SwitchStateChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label19.Location = new System.Drawing.Point(7, 7);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 17);
            this.label19.TabIndex = 53;
            this.label19.Text = global::SignIn.Framework.Resource.SR.GetResource("双面打印");
            this.label19.AccessibleName = "双面打印";
            // 
            // TabControl
            // 
            this.TabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl.Controls.Add(this.tabPageField);
            this.TabControl.Controls.Add(this.tabPageProperties);
            this.TabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.TabControl.InactiveItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.TabControl.ItemSize = new System.Drawing.Size(103, 35);
            this.TabControl.Location = new System.Drawing.Point(940, 20);
            this.TabControl.Margin = new System.Windows.Forms.Padding(0);
            this.TabControl.Name = "TabControl";
            this.TabControl.Padding = new System.Drawing.Point(0, 0);
            this.TabControl.SelectedIndex = 0;
            this.TabControl.SelectedItemBackColor = System.Drawing.Color.White;
            this.TabControl.SelectedItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.TabControl.SelectedItemTopHighlightHeight = 3;
            this.TabControl.Size = new System.Drawing.Size(210, 600);
            this.TabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControl.TabIndex = 1;
            this.TabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabControl_Selecting);
            // 
            // tabPageField
            // 
            this.tabPageField.AutoScroll = true;
            this.tabPageField.Controls.Add(this.ntbCorrectPrintOffsetX);
            this.tabPageField.Controls.Add(this.label21);
            this.tabPageField.Controls.Add(this.lblFieldTitle);
            this.tabPageField.Controls.Add(this.lblAdviseSize);
            this.tabPageField.Controls.Add(this.panelUploadBackgroundImage);
            this.tabPageField.Controls.Add(this.label1);
            this.tabPageField.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tabPageField.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabPageField.Location = new System.Drawing.Point(4, 39);
            this.tabPageField.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageField.Name = "tabPageField";
            this.tabPageField.Size = new System.Drawing.Size(202, 557);
            this.tabPageField.TabIndex = 0;
            this.tabPageField.Text = global::SignIn.Framework.Resource.SR.GetResource("基本设置");
            this.tabPageField.AccessibleName = "基本设置";
            this.tabPageField.UseVisualStyleBackColor = true;
            // 
            // ntbCorrectPrintOffsetX
            // 
            this.ntbCorrectPrintOffsetX.Location = new System.Drawing.Point(133, 203);
            this.ntbCorrectPrintOffsetX.Margin = new System.Windows.Forms.Padding(0);
            this.ntbCorrectPrintOffsetX.MaxValue = new System.Nullable<double>(((double)(100D)));
            this.ntbCorrectPrintOffsetX.MinValue = new System.Nullable<double>(((double)(-100D)));
            this.ntbCorrectPrintOffsetX.Name = "ntbCorrectPrintOffsetX";
            this.ntbCorrectPrintOffsetX.ShowBorder = false;
            this.ntbCorrectPrintOffsetX.Size = new System.Drawing.Size(38, 23);
            this.ntbCorrectPrintOffsetX.TabIndex = 42;
            this.ntbCorrectPrintOffsetX.TipColor = System.Drawing.SystemColors.Highlight;
            this.ntbCorrectPrintOffsetX.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ntbCorrectPrintOffsetX.TipText = "";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 206);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(122, 17);
            this.label21.TabIndex = 4;
            this.label21.Text = global::SignIn.Framework.Resource.SR.GetResource("纠正打印偏差量/mm:");
            this.label21.AccessibleName = "纠正打印偏差量/mm:";
            // 
            // lblFieldTitle
            // 
            this.lblFieldTitle.AutoSize = true;
            this.lblFieldTitle.Location = new System.Drawing.Point(4, 240);
            this.lblFieldTitle.Name = "lblFieldTitle";
            this.lblFieldTitle.Size = new System.Drawing.Size(44, 17);
            this.lblFieldTitle.TabIndex = 3;
            this.lblFieldTitle.Text = global::SignIn.Framework.Resource.SR.GetResource("字段：");
            this.lblFieldTitle.AccessibleName = "字段：";
            // 
            // lblAdviseSize
            // 
            this.lblAdviseSize.AutoSize = true;
            this.lblAdviseSize.ForeColor = System.Drawing.Color.Gray;
            this.lblAdviseSize.Location = new System.Drawing.Point(15, 175);
            this.lblAdviseSize.Name = "lblAdviseSize";
            this.lblAdviseSize.Size = new System.Drawing.Size(131, 17);
            this.lblAdviseSize.TabIndex = 2;
            this.lblAdviseSize.Text = global::SignIn.Framework.Resource.SR.GetResource("建议尺寸：95x130mm");
            this.lblAdviseSize.AccessibleName = "建议尺寸：95x130mm";
            // 
            // panelUploadBackgroundImage
            // 
            this.panelUploadBackgroundImage.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Dashed;
            this.panelUploadBackgroundImage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.panelUploadBackgroundImage.BorderType = SignIn.Common.Enums.BorderType.Top | SignIn.Common.Enums.BorderType.Left | SignIn.Common.Enums.BorderType.Right | SignIn.Common.Enums.BorderType.Bottom;
            this.panelUploadBackgroundImage.Controls.Add(this.ucImagePreviewEditLayer);
            this.panelUploadBackgroundImage.Controls.Add(this.picUploadBackgroundImage);
            this.panelUploadBackgroundImage.Controls.Add(this.lblUploadBackgroundImage);
            this.panelUploadBackgroundImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelUploadBackgroundImage.Location = new System.Drawing.Point(18, 51);
            this.panelUploadBackgroundImage.Margin = new System.Windows.Forms.Padding(0);
            this.panelUploadBackgroundImage.Name = "panelUploadBackgroundImage";
            this.panelUploadBackgroundImage.Size = new System.Drawing.Size(170, 120);
            this.panelUploadBackgroundImage.TabIndex = 1;
            this.panelUploadBackgroundImage.ViewImage = null;
            this.panelUploadBackgroundImage.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.panelUploadBackgroundImage.SizeChanged += new System.EventHandler(this.panelUploadBackgroundImage_SizeChanged);
            this.panelUploadBackgroundImage.Click += new System.EventHandler(this.picUploadBackgroundImage_Click);
            // 
            // ucImagePreviewEditLayer
            // 
            this.ucImagePreviewEditLayer.Alpha = 204;
            this.ucImagePreviewEditLayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucImagePreviewEditLayer.BackColor = System.Drawing.Color.Black;
            this.ucImagePreviewEditLayer.HideImage = false;
            this.ucImagePreviewEditLayer.Location = new System.Drawing.Point(0, 95);
            this.ucImagePreviewEditLayer.Margin = new System.Windows.Forms.Padding(0);
            this.ucImagePreviewEditLayer.Name = "ucImagePreviewEditLayer";
            this.ucImagePreviewEditLayer.Size = new System.Drawing.Size(170, 25);
            this.ucImagePreviewEditLayer.TabIndex = 3;
            this.ucImagePreviewEditLayer.Visible = false;
            this.ucImagePreviewEditLayer.Deleting += new System.EventHandler(this.ucImagePreviewEditLayer_Deleting);
            this.ucImagePreviewEditLayer.ViewImageStateChanged += new System.EventHandler(this.ucImagePreviewEditLayer_ViewImageStateChanged);
            // 
            // picUploadBackgroundImage
            // 
            this.picUploadBackgroundImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picUploadBackgroundImage.Image = global::SignIn.ChestCardDesigner.Properties.Resources.icon_Add26x26;
            this.picUploadBackgroundImage.Location = new System.Drawing.Point(72, 34);
            this.picUploadBackgroundImage.Margin = new System.Windows.Forms.Padding(0);
            this.picUploadBackgroundImage.Name = "picUploadBackgroundImage";
            this.picUploadBackgroundImage.Size = new System.Drawing.Size(26, 26);
            this.picUploadBackgroundImage.TabIndex = 2;
            this.picUploadBackgroundImage.TabStop = false;
            this.picUploadBackgroundImage.Click += new System.EventHandler(this.picUploadBackgroundImage_Click);
            // 
            // lblUploadBackgroundImage
            // 
            this.lblUploadBackgroundImage.AutoSize = true;
            this.lblUploadBackgroundImage.Location = new System.Drawing.Point(45, 66);
            this.lblUploadBackgroundImage.Name = "lblUploadBackgroundImage";
            this.lblUploadBackgroundImage.Size = new System.Drawing.Size(80, 17);
            this.lblUploadBackgroundImage.TabIndex = 1;
            this.lblUploadBackgroundImage.Text = global::SignIn.Framework.Resource.SR.GetResource("上传背景图片");
            this.lblUploadBackgroundImage.AccessibleName = "上传背景图片";
            this.lblUploadBackgroundImage.Click += new System.EventHandler(this.picUploadBackgroundImage_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = global::SignIn.Framework.Resource.SR.GetResource("背景：");
            this.label1.AccessibleName = "背景：";
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.panelAverage);
            this.tabPageProperties.Controls.Add(this.panelAlign);
            this.tabPageProperties.Controls.Add(this.panelSingleOperateArea);
            this.tabPageProperties.Controls.Add(this.panel1);
            this.tabPageProperties.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tabPageProperties.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tabPageProperties.Location = new System.Drawing.Point(4, 39);
            this.tabPageProperties.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Size = new System.Drawing.Size(202, 557);
            this.tabPageProperties.TabIndex = 1;
            this.tabPageProperties.Text = global::SignIn.Framework.Resource.SR.GetResource("属性设置");
            this.tabPageProperties.AccessibleName = "属性设置";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // panelAverage
            // 
            this.panelAverage.Controls.Add(this.label4);
            this.panelAverage.Controls.Add(this.btnVAverage);
            this.panelAverage.Controls.Add(this.btnHAverage);
            this.panelAverage.Location = new System.Drawing.Point(2, 96);
            this.panelAverage.Name = "panelAverage";
            this.panelAverage.Size = new System.Drawing.Size(200, 38);
            this.panelAverage.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 11;
            this.label4.Text = global::SignIn.Framework.Resource.SR.GetResource("均分");
            this.label4.AccessibleName = "均分";
            // 
            // panelAlign
            // 
            this.panelAlign.Controls.Add(this.label3);
            this.panelAlign.Controls.Add(this.btnAlignRight);
            this.panelAlign.Controls.Add(this.btnAlignVCenter);
            this.panelAlign.Controls.Add(this.btnAlignLeft);
            this.panelAlign.Controls.Add(this.btnAlignBottom);
            this.panelAlign.Controls.Add(this.btnAlignHorizontalCenter);
            this.panelAlign.Controls.Add(this.btnAlignTop);
            this.panelAlign.Location = new System.Drawing.Point(0, 0);
            this.panelAlign.Name = "panelAlign";
            this.panelAlign.Size = new System.Drawing.Size(200, 96);
            this.panelAlign.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = global::SignIn.Framework.Resource.SR.GetResource("对齐");
            this.label3.AccessibleName = "对齐";
            // 
            // btnAlignRight
            // 
            this.btnAlignRight.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_AlignRight;
            this.btnAlignRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAlignRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlignRight.FlatAppearance.BorderSize = 0;
            this.btnAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignRight.Location = new System.Drawing.Point(173, 56);
            this.btnAlignRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Size = new System.Drawing.Size(20, 20);
            this.btnAlignRight.TabIndex = 14;
            this.btnAlignRight.UseVisualStyleBackColor = true;
            this.btnAlignRight.Click += new System.EventHandler(this.btnAlignRight_Click);
            // 
            // btnAlignVCenter
            // 
            this.btnAlignVCenter.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_AlignVCenter;
            this.btnAlignVCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAlignVCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlignVCenter.FlatAppearance.BorderSize = 0;
            this.btnAlignVCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignVCenter.Location = new System.Drawing.Point(122, 56);
            this.btnAlignVCenter.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlignVCenter.Name = "btnAlignVCenter";
            this.btnAlignVCenter.Size = new System.Drawing.Size(20, 20);
            this.btnAlignVCenter.TabIndex = 13;
            this.btnAlignVCenter.UseVisualStyleBackColor = true;
            this.btnAlignVCenter.Click += new System.EventHandler(this.btnAlignVCenter_Click);
            // 
            // btnAlignLeft
            // 
            this.btnAlignLeft.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_AlignLeft;
            this.btnAlignLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAlignLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlignLeft.FlatAppearance.BorderSize = 0;
            this.btnAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignLeft.Location = new System.Drawing.Point(72, 56);
            this.btnAlignLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Size = new System.Drawing.Size(20, 20);
            this.btnAlignLeft.TabIndex = 12;
            this.btnAlignLeft.UseVisualStyleBackColor = true;
            this.btnAlignLeft.Click += new System.EventHandler(this.btnAlignLeft_Click);
            // 
            // btnAlignBottom
            // 
            this.btnAlignBottom.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_AlignBottom;
            this.btnAlignBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAlignBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlignBottom.FlatAppearance.BorderSize = 0;
            this.btnAlignBottom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignBottom.Location = new System.Drawing.Point(173, 20);
            this.btnAlignBottom.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlignBottom.Name = "btnAlignBottom";
            this.btnAlignBottom.Size = new System.Drawing.Size(20, 20);
            this.btnAlignBottom.TabIndex = 11;
            this.btnAlignBottom.UseVisualStyleBackColor = true;
            this.btnAlignBottom.Click += new System.EventHandler(this.btnAlignBottom_Click);
            // 
            // btnAlignHorizontalCenter
            // 
            this.btnAlignHorizontalCenter.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_AlignHCenter;
            this.btnAlignHorizontalCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAlignHorizontalCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlignHorizontalCenter.FlatAppearance.BorderSize = 0;
            this.btnAlignHorizontalCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignHorizontalCenter.Location = new System.Drawing.Point(122, 20);
            this.btnAlignHorizontalCenter.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlignHorizontalCenter.Name = "btnAlignHorizontalCenter";
            this.btnAlignHorizontalCenter.Size = new System.Drawing.Size(20, 20);
            this.btnAlignHorizontalCenter.TabIndex = 10;
            this.btnAlignHorizontalCenter.UseVisualStyleBackColor = true;
            this.btnAlignHorizontalCenter.Click += new System.EventHandler(this.btnAlignHorizontalCenter_Click);
            // 
            // btnAlignTop
            // 
            this.btnAlignTop.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_AlignTop;
            this.btnAlignTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAlignTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAlignTop.FlatAppearance.BorderSize = 0;
            this.btnAlignTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlignTop.Location = new System.Drawing.Point(72, 20);
            this.btnAlignTop.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlignTop.Name = "btnAlignTop";
            this.btnAlignTop.Size = new System.Drawing.Size(20, 20);
            this.btnAlignTop.TabIndex = 9;
            this.btnAlignTop.UseVisualStyleBackColor = true;
            this.btnAlignTop.Click += new System.EventHandler(this.btnAlignTop_Click);
            // 
            // panelSingleOperateArea
            // 
            this.panelSingleOperateArea.Controls.Add(this.panelFontArea);
            this.panelSingleOperateArea.Controls.Add(this.panel2);
            this.panelSingleOperateArea.Controls.Add(this.btnAntiClockwise90);
            this.panelSingleOperateArea.Controls.Add(this.btnClockwise90);
            this.panelSingleOperateArea.Controls.Add(this.label11);
            this.panelSingleOperateArea.Controls.Add(this.label12);
            this.panelSingleOperateArea.Controls.Add(this.label13);
            this.panelSingleOperateArea.Controls.Add(this.label8);
            this.panelSingleOperateArea.Controls.Add(this.label9);
            this.panelSingleOperateArea.Controls.Add(this.tbHeight);
            this.panelSingleOperateArea.Controls.Add(this.tbWidth);
            this.panelSingleOperateArea.Controls.Add(this.label10);
            this.panelSingleOperateArea.Controls.Add(this.label7);
            this.panelSingleOperateArea.Controls.Add(this.label6);
            this.panelSingleOperateArea.Controls.Add(this.tbY);
            this.panelSingleOperateArea.Controls.Add(this.tbX);
            this.panelSingleOperateArea.Controls.Add(this.label5);
            this.panelSingleOperateArea.Location = new System.Drawing.Point(0, 142);
            this.panelSingleOperateArea.Name = "panelSingleOperateArea";
            this.panelSingleOperateArea.Size = new System.Drawing.Size(200, 469);
            this.panelSingleOperateArea.TabIndex = 12;
            // 
            // panelFontArea
            // 
            this.panelFontArea.Controls.Add(this.switchButtonFontAutoSize);
            this.panelFontArea.Controls.Add(this.panelCustomeText);
            this.panelFontArea.Controls.Add(this.label20);
            this.panelFontArea.Controls.Add(this.btnTextAlignRight);
            this.panelFontArea.Controls.Add(this.btnTextAlignCenter);
            this.panelFontArea.Controls.Add(this.btnTextAlignLeft);
            this.panelFontArea.Controls.Add(this.btnFontUnderLine);
            this.panelFontArea.Controls.Add(this.btnFontItalic);
            this.panelFontArea.Controls.Add(this.btnFontBold);
            this.panelFontArea.Controls.Add(this.ntbFontSize);
            this.panelFontArea.Controls.Add(this.cbFont);
            this.panelFontArea.Controls.Add(this.btnFontColor);
            this.panelFontArea.Controls.Add(this.label14);
            this.panelFontArea.Location = new System.Drawing.Point(2, 183);
            this.panelFontArea.Name = "panelFontArea";
            this.panelFontArea.Size = new System.Drawing.Size(200, 282);
            this.panelFontArea.TabIndex = 60;
            // 
            // switchButtonFontAutoSize
            // 
            this.switchButtonFontAutoSize.ClosedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.switchButtonFontAutoSize.ClosedForeColor = System.Drawing.Color.White;
            this.switchButtonFontAutoSize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.switchButtonFontAutoSize.Location = new System.Drawing.Point(115, 155);
            this.switchButtonFontAutoSize.Name = "switchButtonFontAutoSize";
            this.switchButtonFontAutoSize.Opened = false;
            this.switchButtonFontAutoSize.OpenedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(189)))), ((int)(((byte)(156)))));
            this.switchButtonFontAutoSize.OpenedForeColor = System.Drawing.Color.White;
            this.switchButtonFontAutoSize.ShowText = false;
            this.switchButtonFontAutoSize.Size = new System.Drawing.Size(50, 25);
            this.switchButtonFontAutoSize.TabIndex = 55;
            this.switchButtonFontAutoSize.SwitchStateChanged += new System.EventHandler(this.switchButtonFontAutoSize_SwitchStateChanged);
            // 
            // panelCustomeText
            // 
            this.panelCustomeText.Controls.Add(this.tbCustomeText);
            this.panelCustomeText.Controls.Add(this.label2);
            this.panelCustomeText.Location = new System.Drawing.Point(2, 186);
            this.panelCustomeText.Name = "panelCustomeText";
            this.panelCustomeText.Size = new System.Drawing.Size(196, 35);
            this.panelCustomeText.TabIndex = 75;
            this.panelCustomeText.Visible = false;
            // 
            // tbCustomeText
            // 
            this.tbCustomeText.Location = new System.Drawing.Point(71, 6);
            this.tbCustomeText.Margin = new System.Windows.Forms.Padding(0);
            this.tbCustomeText.Name = "tbCustomeText";
            this.tbCustomeText.Size = new System.Drawing.Size(120, 23);
            this.tbCustomeText.TabIndex = 48;
            this.tbCustomeText.TextChanged += new System.EventHandler(this.tbCustomeText_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 47;
            this.label2.Text = global::SignIn.Framework.Resource.SR.GetResource("文本内容");
            this.label2.AccessibleName = "文本内容";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 160);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(92, 17);
            this.label20.TabIndex = 49;
            this.label20.Text = global::SignIn.Framework.Resource.SR.GetResource("文字大小自适应");
            this.label20.AccessibleName = "文字大小自适应";
            // 
            // btnTextAlignRight
            // 
            this.btnTextAlignRight.ActionDescription = null;
            this.btnTextAlignRight.ActionName = null;
            this.btnTextAlignRight.AutoBorderColor = false;
            this.btnTextAlignRight.BackColor = System.Drawing.Color.White;
            this.btnTextAlignRight.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_TextAlignRight;
            this.btnTextAlignRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTextAlignRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTextAlignRight.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnTextAlignRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTextAlignRight.Font = new System.Drawing.Font("微软雅黑", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTextAlignRight.GroupName = "TextAlign";
            this.btnTextAlignRight.Location = new System.Drawing.Point(153, 121);
            this.btnTextAlignRight.Margin = new System.Windows.Forms.Padding(0);
            this.btnTextAlignRight.MouseEnterBackgroundImage = null;
            this.btnTextAlignRight.MouseEnterFont = null;
            this.btnTextAlignRight.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignRight.Name = "btnTextAlignRight";
            this.btnTextAlignRight.NotSupportBackgroundImage = null;
            this.btnTextAlignRight.NotSupportFont = null;
            this.btnTextAlignRight.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignRight.NotSupportLanClientModel = false;
            this.btnTextAlignRight.NotSupportOfflineModel = false;
            this.btnTextAlignRight.NotSupportPartialClientModel = false;
            this.btnTextAlignRight.Selectable = false;
            this.btnTextAlignRight.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnTextAlignRight.SelectedStateBackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_TextAlignRight_selected;
            this.btnTextAlignRight.SelectedStateFont = null;
            this.btnTextAlignRight.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignRight.Size = new System.Drawing.Size(40, 25);
            this.btnTextAlignRight.TabIndex = 74;
            this.btnTextAlignRight.ToolTipText = null;
            this.btnTextAlignRight.UseVisualStyleBackColor = false;
            this.btnTextAlignRight.Click += new System.EventHandler(this.btnTextAlignRight_Click);
            // 
            // btnTextAlignCenter
            // 
            this.btnTextAlignCenter.ActionDescription = null;
            this.btnTextAlignCenter.ActionName = null;
            this.btnTextAlignCenter.AutoBorderColor = false;
            this.btnTextAlignCenter.BackColor = System.Drawing.Color.White;
            this.btnTextAlignCenter.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_TextAlignCenter;
            this.btnTextAlignCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTextAlignCenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTextAlignCenter.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnTextAlignCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTextAlignCenter.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTextAlignCenter.GroupName = "TextAlign";
            this.btnTextAlignCenter.Location = new System.Drawing.Point(113, 121);
            this.btnTextAlignCenter.Margin = new System.Windows.Forms.Padding(0);
            this.btnTextAlignCenter.MouseEnterBackgroundImage = null;
            this.btnTextAlignCenter.MouseEnterFont = null;
            this.btnTextAlignCenter.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignCenter.Name = "btnTextAlignCenter";
            this.btnTextAlignCenter.NotSupportBackgroundImage = null;
            this.btnTextAlignCenter.NotSupportFont = null;
            this.btnTextAlignCenter.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignCenter.NotSupportLanClientModel = false;
            this.btnTextAlignCenter.NotSupportOfflineModel = false;
            this.btnTextAlignCenter.NotSupportPartialClientModel = false;
            this.btnTextAlignCenter.Selectable = false;
            this.btnTextAlignCenter.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnTextAlignCenter.SelectedStateBackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_TextAlignCenter_selected;
            this.btnTextAlignCenter.SelectedStateFont = null;
            this.btnTextAlignCenter.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignCenter.Size = new System.Drawing.Size(40, 25);
            this.btnTextAlignCenter.TabIndex = 73;
            this.btnTextAlignCenter.ToolTipText = null;
            this.btnTextAlignCenter.UseVisualStyleBackColor = false;
            this.btnTextAlignCenter.Click += new System.EventHandler(this.btnTextAlignCenter_Click);
            // 
            // btnTextAlignLeft
            // 
            this.btnTextAlignLeft.ActionDescription = null;
            this.btnTextAlignLeft.ActionName = null;
            this.btnTextAlignLeft.AutoBorderColor = false;
            this.btnTextAlignLeft.BackColor = System.Drawing.Color.White;
            this.btnTextAlignLeft.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_TextAlignLeft;
            this.btnTextAlignLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTextAlignLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTextAlignLeft.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnTextAlignLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTextAlignLeft.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTextAlignLeft.GroupName = "TextAlign";
            this.btnTextAlignLeft.Location = new System.Drawing.Point(73, 121);
            this.btnTextAlignLeft.Margin = new System.Windows.Forms.Padding(0);
            this.btnTextAlignLeft.MouseEnterBackgroundImage = null;
            this.btnTextAlignLeft.MouseEnterFont = null;
            this.btnTextAlignLeft.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignLeft.Name = "btnTextAlignLeft";
            this.btnTextAlignLeft.NotSupportBackgroundImage = null;
            this.btnTextAlignLeft.NotSupportFont = null;
            this.btnTextAlignLeft.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignLeft.NotSupportLanClientModel = false;
            this.btnTextAlignLeft.NotSupportOfflineModel = false;
            this.btnTextAlignLeft.NotSupportPartialClientModel = false;
            this.btnTextAlignLeft.Selectable = false;
            this.btnTextAlignLeft.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnTextAlignLeft.SelectedStateBackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_TextAlignLeft_selected;
            this.btnTextAlignLeft.SelectedStateFont = null;
            this.btnTextAlignLeft.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnTextAlignLeft.Size = new System.Drawing.Size(40, 25);
            this.btnTextAlignLeft.TabIndex = 72;
            this.btnTextAlignLeft.ToolTipText = null;
            this.btnTextAlignLeft.UseVisualStyleBackColor = false;
            this.btnTextAlignLeft.Click += new System.EventHandler(this.btnTextAlignLeft_Click);
            // 
            // btnFontUnderLine
            // 
            this.btnFontUnderLine.ActionDescription = null;
            this.btnFontUnderLine.ActionName = null;
            this.btnFontUnderLine.AutoBorderColor = false;
            this.btnFontUnderLine.BackColor = System.Drawing.Color.White;
            this.btnFontUnderLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFontUnderLine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFontUnderLine.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnFontUnderLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFontUnderLine.Font = new System.Drawing.Font("微软雅黑", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFontUnderLine.GroupName = null;
            this.btnFontUnderLine.Location = new System.Drawing.Point(151, 87);
            this.btnFontUnderLine.Margin = new System.Windows.Forms.Padding(0);
            this.btnFontUnderLine.MouseEnterBackgroundImage = null;
            this.btnFontUnderLine.MouseEnterFont = null;
            this.btnFontUnderLine.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnFontUnderLine.Name = "btnFontUnderLine";
            this.btnFontUnderLine.NotSupportBackgroundImage = null;
            this.btnFontUnderLine.NotSupportFont = null;
            this.btnFontUnderLine.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnFontUnderLine.NotSupportLanClientModel = false;
            this.btnFontUnderLine.NotSupportOfflineModel = false;
            this.btnFontUnderLine.NotSupportPartialClientModel = false;
            this.btnFontUnderLine.Selectable = false;
            this.btnFontUnderLine.SelectedStateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.btnFontUnderLine.SelectedStateBackgroundImage = null;
            this.btnFontUnderLine.SelectedStateFont = null;
            this.btnFontUnderLine.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnFontUnderLine.Size = new System.Drawing.Size(42, 25);
            this.btnFontUnderLine.SupportAutoChangeSelectState = true;
            this.btnFontUnderLine.TabIndex = 71;
            this.btnFontUnderLine.Text = "U";
            this.btnFontUnderLine.ToolTipText = null;
            this.btnFontUnderLine.UseVisualStyleBackColor = false;
            this.btnFontUnderLine.Click += new System.EventHandler(this.btnFontUnderLine_Click);
            // 
            // btnFontItalic
            // 
            this.btnFontItalic.ActionDescription = null;
            this.btnFontItalic.ActionName = null;
            this.btnFontItalic.AutoBorderColor = false;
            this.btnFontItalic.BackColor = System.Drawing.Color.White;
            this.btnFontItalic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFontItalic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFontItalic.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnFontItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFontItalic.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFontItalic.GroupName = null;
            this.btnFontItalic.Location = new System.Drawing.Point(114, 87);
            this.btnFontItalic.Margin = new System.Windows.Forms.Padding(0);
            this.btnFontItalic.MouseEnterBackgroundImage = null;
            this.btnFontItalic.MouseEnterFont = null;
            this.btnFontItalic.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnFontItalic.Name = "btnFontItalic";
            this.btnFontItalic.NotSupportBackgroundImage = null;
            this.btnFontItalic.NotSupportFont = null;
            this.btnFontItalic.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnFontItalic.NotSupportLanClientModel = false;
            this.btnFontItalic.NotSupportOfflineModel = false;
            this.btnFontItalic.NotSupportPartialClientModel = false;
            this.btnFontItalic.Selectable = false;
            this.btnFontItalic.SelectedStateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.btnFontItalic.SelectedStateBackgroundImage = null;
            this.btnFontItalic.SelectedStateFont = null;
            this.btnFontItalic.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnFontItalic.Size = new System.Drawing.Size(38, 25);
            this.btnFontItalic.SupportAutoChangeSelectState = true;
            this.btnFontItalic.TabIndex = 70;
            this.btnFontItalic.Text = "/";
            this.btnFontItalic.ToolTipText = null;
            this.btnFontItalic.UseVisualStyleBackColor = false;
            this.btnFontItalic.Click += new System.EventHandler(this.btnFontItalic_Click);
            // 
            // btnFontBold
            // 
            this.btnFontBold.ActionDescription = null;
            this.btnFontBold.ActionName = null;
            this.btnFontBold.AutoBorderColor = false;
            this.btnFontBold.BackColor = System.Drawing.Color.White;
            this.btnFontBold.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFontBold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFontBold.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnFontBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFontBold.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFontBold.GroupName = null;
            this.btnFontBold.Location = new System.Drawing.Point(73, 87);
            this.btnFontBold.Margin = new System.Windows.Forms.Padding(0);
            this.btnFontBold.MouseEnterBackgroundImage = null;
            this.btnFontBold.MouseEnterFont = null;
            this.btnFontBold.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnFontBold.Name = "btnFontBold";
            this.btnFontBold.NotSupportBackgroundImage = null;
            this.btnFontBold.NotSupportFont = null;
            this.btnFontBold.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnFontBold.NotSupportLanClientModel = false;
            this.btnFontBold.NotSupportOfflineModel = false;
            this.btnFontBold.NotSupportPartialClientModel = false;
            this.btnFontBold.Selectable = false;
            this.btnFontBold.SelectedStateBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.btnFontBold.SelectedStateBackgroundImage = null;
            this.btnFontBold.SelectedStateFont = null;
            this.btnFontBold.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnFontBold.Size = new System.Drawing.Size(42, 25);
            this.btnFontBold.SupportAutoChangeSelectState = true;
            this.btnFontBold.TabIndex = 69;
            this.btnFontBold.Text = "B";
            this.btnFontBold.ToolTipText = null;
            this.btnFontBold.UseVisualStyleBackColor = false;
            this.btnFontBold.Click += new System.EventHandler(this.btnFontBold_Click);
            // 
            // ntbFontSize
            // 
            this.ntbFontSize.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ntbFontSize.Location = new System.Drawing.Point(73, 52);
            this.ntbFontSize.Margin = new System.Windows.Forms.Padding(0);
            this.ntbFontSize.Name = "ntbFontSize";
            this.ntbFontSize.Size = new System.Drawing.Size(87, 25);
            this.ntbFontSize.TabIndex = 68;
            // 
            // cbFont
            // 
            this.cbFont.FormattingEnabled = true;
            this.cbFont.Location = new System.Drawing.Point(73, 18);
            this.cbFont.Name = "cbFont";
            this.cbFont.Size = new System.Drawing.Size(120, 25);
            this.cbFont.TabIndex = 67;
            this.cbFont.SelectedIndexChanged += new System.EventHandler(this.cbFont_SelectedIndexChanged);
            // 
            // btnFontColor
            // 
            this.btnFontColor.BackColor = System.Drawing.Color.Black;
            this.btnFontColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFontColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFontColor.FlatAppearance.BorderSize = 0;
            this.btnFontColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFontColor.Location = new System.Drawing.Point(168, 52);
            this.btnFontColor.Margin = new System.Windows.Forms.Padding(0);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(25, 25);
            this.btnFontColor.TabIndex = 59;
            this.btnFontColor.UseVisualStyleBackColor = false;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 17);
            this.label14.TabIndex = 66;
            this.label14.Text = global::SignIn.Framework.Resource.SR.GetResource("文本样式");
            this.label14.AccessibleName = "文本样式";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Location = new System.Drawing.Point(7, 178);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(188, 1);
            this.panel2.TabIndex = 55;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(156, 145);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 17);
            this.label11.TabIndex = 52;
            this.label11.Text = global::SignIn.Framework.Resource.SR.GetResource("逆");
            this.label11.AccessibleName = "逆";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(90, 145);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 17);
            this.label12.TabIndex = 51;
            this.label12.Text = global::SignIn.Framework.Resource.SR.GetResource("顺");
            this.label12.AccessibleName = "顺";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 123);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(51, 17);
            this.label13.TabIndex = 50;
            this.label13.Text = global::SignIn.Framework.Resource.SR.GetResource("旋转90°");
            this.label13.AccessibleName = "旋转90°";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(156, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 17);
            this.label8.TabIndex = 49;
            this.label8.Text = global::SignIn.Framework.Resource.SR.GetResource("高");
            this.label8.AccessibleName = "高";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(90, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 17);
            this.label9.TabIndex = 48;
            this.label9.Text = global::SignIn.Framework.Resource.SR.GetResource("宽");
            this.label9.AccessibleName = "宽";
            // 
            // tbHeight
            // 
            this.tbHeight.Location = new System.Drawing.Point(136, 67);
            this.tbHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbHeight.MaxValue = new System.Nullable<double>(((double)(1000D)));
            this.tbHeight.MinValue = new System.Nullable<double>(((double)(1D)));
            this.tbHeight.Name = "tbHeight";
            this.tbHeight.ShowBorder = false;
            this.tbHeight.Size = new System.Drawing.Size(55, 23);
            this.tbHeight.TabIndex = 47;
            this.tbHeight.TipColor = System.Drawing.SystemColors.Highlight;
            this.tbHeight.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbHeight.TipText = "";
            this.tbHeight.TextChanged += new System.EventHandler(this.tbHeight_TextChanged);
            // 
            // tbWidth
            // 
            this.tbWidth.Location = new System.Drawing.Point(71, 67);
            this.tbWidth.Margin = new System.Windows.Forms.Padding(0);
            this.tbWidth.MaxValue = new System.Nullable<double>(((double)(1000D)));
            this.tbWidth.MinValue = new System.Nullable<double>(((double)(1D)));
            this.tbWidth.Name = "tbWidth";
            this.tbWidth.ShowBorder = false;
            this.tbWidth.Size = new System.Drawing.Size(55, 23);
            this.tbWidth.TabIndex = 46;
            this.tbWidth.TipColor = System.Drawing.SystemColors.Highlight;
            this.tbWidth.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbWidth.TipText = "";
            this.tbWidth.TextChanged += new System.EventHandler(this.tbWidth_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 70);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 17);
            this.label10.TabIndex = 45;
            this.label10.Text = global::SignIn.Framework.Resource.SR.GetResource("大小/mm");
            this.label10.AccessibleName = "大小/mm";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(156, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 17);
            this.label7.TabIndex = 44;
            this.label7.Text = "Y";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(90, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 17);
            this.label6.TabIndex = 43;
            this.label6.Text = "X";
            // 
            // tbY
            // 
            this.tbY.Location = new System.Drawing.Point(136, 16);
            this.tbY.Margin = new System.Windows.Forms.Padding(0);
            this.tbY.MaxValue = new System.Nullable<double>(((double)(1000D)));
            this.tbY.MinValue = new System.Nullable<double>(((double)(0D)));
            this.tbY.Name = "tbY";
            this.tbY.ShowBorder = false;
            this.tbY.Size = new System.Drawing.Size(55, 23);
            this.tbY.TabIndex = 42;
            this.tbY.TipColor = System.Drawing.SystemColors.Highlight;
            this.tbY.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbY.TipText = "";
            this.tbY.TextChanged += new System.EventHandler(this.tbY_TextChanged);
            // 
            // tbX
            // 
            this.tbX.Location = new System.Drawing.Point(71, 16);
            this.tbX.Margin = new System.Windows.Forms.Padding(0);
            this.tbX.MaxValue = new System.Nullable<double>(((double)(1000D)));
            this.tbX.MinValue = new System.Nullable<double>(((double)(0D)));
            this.tbX.Name = "tbX";
            this.tbX.ShowBorder = false;
            this.tbX.Size = new System.Drawing.Size(55, 23);
            this.tbX.TabIndex = 41;
            this.tbX.TipColor = System.Drawing.SystemColors.Highlight;
            this.tbX.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbX.TipText = "";
            this.tbX.TextChanged += new System.EventHandler(this.tbX_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 17);
            this.label5.TabIndex = 40;
            this.label5.Text = global::SignIn.Framework.Resource.SR.GetResource("位置/mm");
            this.label5.AccessibleName = "位置/mm";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Location = new System.Drawing.Point(7, 137);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(188, 1);
            this.panel1.TabIndex = 11;
            // 
            // panelChangeCanvas
            // 
            this.panelChangeCanvas.BackColor = System.Drawing.Color.Transparent;
            this.panelChangeCanvas.BackgroundImage = global::SignIn.ChestCardDesigner.Properties.Resources.Icon_ChanageCanvas_Front;
            this.panelChangeCanvas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelChangeCanvas.Controls.Add(this.btnChangeToSideCanvas);
            this.panelChangeCanvas.Controls.Add(this.btnChangeToFrontCanvas);
            this.panelChangeCanvas.Location = new System.Drawing.Point(424, 20);
            this.panelChangeCanvas.Margin = new System.Windows.Forms.Padding(0);
            this.panelChangeCanvas.Name = "panelChangeCanvas";
            this.panelChangeCanvas.Size = new System.Drawing.Size(169, 28);
            this.panelChangeCanvas.TabIndex = 2;
            this.panelChangeCanvas.Visible = false;
            // 
            // btnChangeToSideCanvas
            // 
            this.btnChangeToSideCanvas.ActionDescription = null;
            this.btnChangeToSideCanvas.ActionName = null;
            this.btnChangeToSideCanvas.AutoBorderColor = false;
            this.btnChangeToSideCanvas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnChangeToSideCanvas.FlatAppearance.BorderSize = 0;
            this.btnChangeToSideCanvas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChangeToSideCanvas.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnChangeToSideCanvas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnChangeToSideCanvas.GroupName = "changeCanvas";
            this.btnChangeToSideCanvas.Location = new System.Drawing.Point(85, 0);
            this.btnChangeToSideCanvas.Margin = new System.Windows.Forms.Padding(0);
            this.btnChangeToSideCanvas.MouseEnterBackgroundImage = null;
            this.btnChangeToSideCanvas.MouseEnterFont = null;
            this.btnChangeToSideCanvas.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnChangeToSideCanvas.Name = "btnChangeToSideCanvas";
            this.btnChangeToSideCanvas.NotSupportBackgroundImage = null;
            this.btnChangeToSideCanvas.NotSupportFont = null;
            this.btnChangeToSideCanvas.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnChangeToSideCanvas.NotSupportLanClientModel = false;
            this.btnChangeToSideCanvas.NotSupportOfflineModel = false;
            this.btnChangeToSideCanvas.NotSupportPartialClientModel = false;
            this.btnChangeToSideCanvas.Selectable = false;
            this.btnChangeToSideCanvas.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnChangeToSideCanvas.SelectedStateBackgroundImage = null;
            this.btnChangeToSideCanvas.SelectedStateFont = null;
            this.btnChangeToSideCanvas.SelectedStateForeColor = System.Drawing.Color.White;
            this.btnChangeToSideCanvas.Size = new System.Drawing.Size(82, 28);
            this.btnChangeToSideCanvas.TabIndex = 3;
            this.btnChangeToSideCanvas.Text = global::SignIn.Framework.Resource.SR.GetResource("胸卡背面");
            this.btnChangeToSideCanvas.AccessibleName = "胸卡背面";
            this.btnChangeToSideCanvas.ToolTipText = null;
            this.btnChangeToSideCanvas.UseVisualStyleBackColor = true;
            this.btnChangeToSideCanvas.SelectStateChanged += new System.EventHandler<SignIn.Framework.EventArgs.SelectStateChangedEventArgs>(this.btnChangeToFrontCanvas_SelectStateChanged);
            // 
            // btnChangeToFrontCanvas
            // 
            this.btnChangeToFrontCanvas.ActionDescription = null;
            this.btnChangeToFrontCanvas.ActionName = null;
            this.btnChangeToFrontCanvas.AutoBorderColor = false;
            this.btnChangeToFrontCanvas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnChangeToFrontCanvas.FlatAppearance.BorderSize = 0;
            this.btnChangeToFrontCanvas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChangeToFrontCanvas.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnChangeToFrontCanvas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnChangeToFrontCanvas.GroupName = "changeCanvas";
            this.btnChangeToFrontCanvas.Location = new System.Drawing.Point(0, 0);
            this.btnChangeToFrontCanvas.Margin = new System.Windows.Forms.Padding(0);
            this.btnChangeToFrontCanvas.MouseEnterBackgroundImage = null;
            this.btnChangeToFrontCanvas.MouseEnterFont = null;
            this.btnChangeToFrontCanvas.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnChangeToFrontCanvas.Name = "btnChangeToFrontCanvas";
            this.btnChangeToFrontCanvas.NotSupportBackgroundImage = null;
            this.btnChangeToFrontCanvas.NotSupportFont = null;
            this.btnChangeToFrontCanvas.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnChangeToFrontCanvas.NotSupportLanClientModel = false;
            this.btnChangeToFrontCanvas.NotSupportOfflineModel = false;
            this.btnChangeToFrontCanvas.NotSupportPartialClientModel = false;
            this.btnChangeToFrontCanvas.Selectable = false;
            this.btnChangeToFrontCanvas.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnChangeToFrontCanvas.SelectedStateBackgroundImage = null;
            this.btnChangeToFrontCanvas.SelectedStateFont = null;
            this.btnChangeToFrontCanvas.SelectedStateForeColor = System.Drawing.Color.White;
            this.btnChangeToFrontCanvas.Size = new System.Drawing.Size(82, 28);
            this.btnChangeToFrontCanvas.TabIndex = 2;
            this.btnChangeToFrontCanvas.Text = global::SignIn.Framework.Resource.SR.GetResource("胸卡正面");
            this.btnChangeToFrontCanvas.AccessibleName = "胸卡正面";
            this.btnChangeToFrontCanvas.ToolTipText = null;
            this.btnChangeToFrontCanvas.UseVisualStyleBackColor = true;
            this.btnChangeToFrontCanvas.SelectStateChanged += new System.EventHandler<SignIn.Framework.EventArgs.SelectStateChangedEventArgs>(this.btnChangeToFrontCanvas_SelectStateChanged);
            // 
            // panelTopScaleOuter
            // 
            this.panelTopScaleOuter.Controls.Add(this.panelTopScaleInner);
            this.panelTopScaleOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopScaleOuter.Location = new System.Drawing.Point(30, 0);
            this.panelTopScaleOuter.Margin = new System.Windows.Forms.Padding(0);
            this.panelTopScaleOuter.Name = "panelTopScaleOuter";
            this.panelTopScaleOuter.Size = new System.Drawing.Size(1260, 30);
            this.panelTopScaleOuter.TabIndex = 11;
            // 
            // panelTopScaleInner
            // 
            this.panelTopScaleInner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTopScaleInner.AutoScroll = true;
            this.panelTopScaleInner.Controls.Add(this.topScaleRuler);
            this.panelTopScaleInner.Location = new System.Drawing.Point(0, 0);
            this.panelTopScaleInner.Margin = new System.Windows.Forms.Padding(0);
            this.panelTopScaleInner.Name = "panelTopScaleInner";
            this.panelTopScaleInner.Size = new System.Drawing.Size(1260, 50);
            this.panelTopScaleInner.TabIndex = 0;
            // 
            // topScaleRuler
            // 
            this.topScaleRuler.BackColor = System.Drawing.Color.White;
            this.topScaleRuler.CentimeterScaleLineHeight = 30;
            this.topScaleRuler.FiveMmScaleLineHeight = 10;
            this.topScaleRuler.ForeColor = System.Drawing.Color.SlateGray;
            this.topScaleRuler.Location = new System.Drawing.Point(0, 0);
            this.topScaleRuler.Margin = new System.Windows.Forms.Padding(0);
            this.topScaleRuler.MillimeterScaleLineHeight = 5;
            this.topScaleRuler.Name = "topScaleRuler";
            this.topScaleRuler.ReferLineColor = System.Drawing.Color.SlateGray;
            this.topScaleRuler.ReferLinePaddingHeight = 0;
            this.topScaleRuler.RulerOrientation = System.Windows.Forms.Orientation.Horizontal;
            this.topScaleRuler.ScaleFont = new System.Drawing.Font("宋体", 9F);
            this.topScaleRuler.ScaleTextAlignment = ScaleTextAlignment.Right;
            this.topScaleRuler.ScaleTextPaddingHeight = 10;
            this.topScaleRuler.ShowMousePosition = true;
            this.topScaleRuler.Size = new System.Drawing.Size(1260, 30);
            this.topScaleRuler.StartPosition = 0;
            this.topScaleRuler.StartScaleValue = -80;
            this.topScaleRuler.TabIndex = 8;
            this.topScaleRuler.Text = "ucScaleRuler1";
            this.topScaleRuler.WorkAreaBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.topScaleRuler.WorkAreaEndScaleValue = 0;
            this.topScaleRuler.WorkAreaStartScaleValue = 0;
            // 
            // panelLeftScaleOuter
            // 
            this.panelLeftScaleOuter.Controls.Add(this.panelLeftScaleInner);
            this.panelLeftScaleOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftScaleOuter.Location = new System.Drawing.Point(0, 30);
            this.panelLeftScaleOuter.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeftScaleOuter.Name = "panelLeftScaleOuter";
            this.panelLeftScaleOuter.Size = new System.Drawing.Size(30, 820);
            this.panelLeftScaleOuter.TabIndex = 12;
            // 
            // panelLeftScaleInner
            // 
            this.panelLeftScaleInner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeftScaleInner.AutoScroll = true;
            this.panelLeftScaleInner.Controls.Add(this.leftScaleRuler);
            this.panelLeftScaleInner.Location = new System.Drawing.Point(0, 0);
            this.panelLeftScaleInner.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeftScaleInner.Name = "panelLeftScaleInner";
            this.panelLeftScaleInner.Size = new System.Drawing.Size(50, 820);
            this.panelLeftScaleInner.TabIndex = 0;
            // 
            // leftScaleRuler
            // 
            this.leftScaleRuler.BackColor = System.Drawing.Color.White;
            this.leftScaleRuler.CentimeterScaleLineHeight = 30;
            this.leftScaleRuler.FiveMmScaleLineHeight = 10;
            this.leftScaleRuler.ForeColor = System.Drawing.Color.SlateGray;
            this.leftScaleRuler.Location = new System.Drawing.Point(0, 0);
            this.leftScaleRuler.Margin = new System.Windows.Forms.Padding(0);
            this.leftScaleRuler.MillimeterScaleLineHeight = 5;
            this.leftScaleRuler.Name = "leftScaleRuler";
            this.leftScaleRuler.ReferLineColor = System.Drawing.Color.SlateGray;
            this.leftScaleRuler.ReferLinePaddingHeight = 0;
            this.leftScaleRuler.RulerOrientation = System.Windows.Forms.Orientation.Vertical;
            this.leftScaleRuler.ScaleFont = new System.Drawing.Font("宋体", 9F);
            this.leftScaleRuler.ScaleTextAlignment = ScaleTextAlignment.Left;
            this.leftScaleRuler.ScaleTextPaddingHeight = 10;
            this.leftScaleRuler.ShowMousePosition = true;
            this.leftScaleRuler.Size = new System.Drawing.Size(30, 820);
            this.leftScaleRuler.StartPosition = 60;
            this.leftScaleRuler.StartScaleValue = 0;
            this.leftScaleRuler.TabIndex = 8;
            this.leftScaleRuler.Text = "ucScaleRuler1";
            this.leftScaleRuler.WorkAreaBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(233)))), ((int)(((byte)(233)))));
            this.leftScaleRuler.WorkAreaEndScaleValue = 0;
            this.leftScaleRuler.WorkAreaStartScaleValue = 0;
            // 
            // contextMenuStripApply
            // 
            this.contextMenuStripApply.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyToSpotsToolStripMenuItem,
            this.applyToJoinsToolStripMenuItem});
            this.contextMenuStripApply.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.contextMenuStripApply.Name = "contextMenuStripApply";
            this.contextMenuStripApply.ShowImageMargin = false;
            this.contextMenuStripApply.Size = new System.Drawing.Size(124, 54);
            // 
            // applyToSpotsToolStripMenuItem
            // 
            this.applyToSpotsToolStripMenuItem.AutoSize = false;
            this.applyToSpotsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.applyToSpotsToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.applyToSpotsToolStripMenuItem.Name = "applyToSpotsToolStripMenuItem";
            this.applyToSpotsToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.applyToSpotsToolStripMenuItem.Text = global::SignIn.Framework.Resource.SR.GetResource("应用到签到点");
            this.applyToSpotsToolStripMenuItem.AccessibleName = "应用到签到点";
            this.applyToSpotsToolStripMenuItem.Click += new System.EventHandler(this.applyToSpotsToolStripMenuItem_Click);
            // 
            // applyToJoinsToolStripMenuItem
            // 
            this.applyToJoinsToolStripMenuItem.AutoSize = false;
            this.applyToJoinsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.applyToJoinsToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.applyToJoinsToolStripMenuItem.Name = "applyToJoinsToolStripMenuItem";
            this.applyToJoinsToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.applyToJoinsToolStripMenuItem.Text = global::SignIn.Framework.Resource.SR.GetResource("应用到来宾");
            this.applyToJoinsToolStripMenuItem.AccessibleName = "应用到来宾";
            this.applyToJoinsToolStripMenuItem.Click += new System.EventHandler(this.applyToJoinsToolStripMenuItem_Click);
            // 
            // UcDesigner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcDesigner";
            this.Size = new System.Drawing.Size(1440, 900);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.panelSystemDesigns.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.tableLayoutPanelSize.ResumeLayout(false);
            this.panelSize.ResumeLayout(false);
            this.panelSize.PerformLayout();
            this.panelOpenDuplexPrint.ResumeLayout(false);
            this.panelOpenDuplexPrint.PerformLayout();
            this.TabControl.ResumeLayout(false);
            this.tabPageField.ResumeLayout(false);
            this.tabPageField.PerformLayout();
            this.panelUploadBackgroundImage.ResumeLayout(false);
            this.panelUploadBackgroundImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUploadBackgroundImage)).EndInit();
            this.tabPageProperties.ResumeLayout(false);
            this.panelAverage.ResumeLayout(false);
            this.panelAverage.PerformLayout();
            this.panelAlign.ResumeLayout(false);
            this.panelAlign.PerformLayout();
            this.panelSingleOperateArea.ResumeLayout(false);
            this.panelSingleOperateArea.PerformLayout();
            this.panelFontArea.ResumeLayout(false);
            this.panelFontArea.PerformLayout();
            this.panelCustomeText.ResumeLayout(false);
            this.panelCustomeText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbFontSize)).EndInit();
            this.panelChangeCanvas.ResumeLayout(false);
            this.panelTopScaleOuter.ResumeLayout(false);
            this.panelTopScaleInner.ResumeLayout(false);
            this.panelLeftScaleOuter.ResumeLayout(false);
            this.panelLeftScaleInner.ResumeLayout(false);
            this.contextMenuStripApply.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
