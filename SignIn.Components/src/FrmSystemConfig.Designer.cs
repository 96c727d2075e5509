using SignIn.Components.BaseControls;
namespace SignIn.Components
{
    partial class FrmSystemConfig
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
            tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            panelTop = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            btnClose = new NoFoucsButton();
            panelBottom = new System.Windows.Forms.Panel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            btnSave = new MouseEnterStyleExButton();
            btnCancel = new MouseEnterStyleExButton();
            panelMain = new System.Windows.Forms.Panel();
            gbCustomSignInCodeExtract = new System.Windows.Forms.GroupBox();
            lblTestCustomRegex = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            ntbCustomSignInCodeExtractResultIndex = new System.Windows.Forms.NumericUpDown();
            label13 = new System.Windows.Forms.Label();
            tbCustomSignInCodeExtractRegex = new System.Windows.Forms.TextBox();
            cbEnableCustomSignInCodeExtract = new System.Windows.Forms.CheckBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            lblVideoErrMsg = new System.Windows.Forms.Label();
            cbInputVideoDeviceId = new System.Windows.Forms.ComboBox();
            label9 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            label7 = new System.Windows.Forms.Label();
            ntbMinSignInIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            label6 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            label11 = new System.Windows.Forms.Label();
            ntbMaxDownloadDataPageSize = new System.Windows.Forms.NumericUpDown();
            label12 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            ntbMaxDownloadDataThreadCount = new System.Windows.Forms.NumericUpDown();
            label8 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            ntbAutoModeDataSynchIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            ntbOnlineModeDataSynchIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            cbOnlineEnableAutoDown = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            rbtnHideLogo = new System.Windows.Forms.RadioButton();
            rbtnShowLogo = new System.Windows.Forms.RadioButton();
            label2 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            rbtnDisableCache = new System.Windows.Forms.RadioButton();
            rbtnEnableCache = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            lblClearClients = new System.Windows.Forms.Label();
            tableLayoutPanelAll.SuspendLayout();
            panelTop.SuspendLayout();
            panelBottom.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            panelMain.SuspendLayout();
            gbCustomSignInCodeExtract.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ntbCustomSignInCodeExtractResultIndex).BeginInit();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ntbMinSignInIntervalSeconds).BeginInit();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ntbMaxDownloadDataPageSize).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ntbMaxDownloadDataThreadCount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ntbAutoModeDataSynchIntervalSeconds).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ntbOnlineModeDataSynchIntervalSeconds).BeginInit();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            tableLayoutPanelAll.ColumnCount = 1;
            tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelAll.Controls.Add(panelTop, 0, 0);
            tableLayoutPanelAll.Controls.Add(panelBottom, 0, 2);
            tableLayoutPanelAll.Controls.Add(panelMain, 0, 1);
            tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            tableLayoutPanelAll.RowCount = 3;
            tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            tableLayoutPanelAll.Size = new System.Drawing.Size(640, 600);
            tableLayoutPanelAll.TabIndex = 1;
            // 
            // panelTop
            // 
            panelTop.BackgroundImage = Properties.Resources.Spot_Display_Topbg;
            panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            panelTop.Controls.Add(lblTitle);
            panelTop.Controls.Add(btnClose);
            panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTop.Location = new System.Drawing.Point(0, 0);
            panelTop.Margin = new System.Windows.Forms.Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(640, 36);
            panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AccessibleName = "系统配置";
            lblTitle.AutoSize = true;
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            lblTitle.Location = new System.Drawing.Point(12, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(69, 19);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "系统配置";
            // 
            // btnClose
            // 
            btnClose.ActionDescription = null;
            btnClose.ActionName = null;
            btnClose.BackColor = System.Drawing.Color.Transparent;
            btnClose.BackgroundImage = Properties.Resources.btnClose;
            btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnClose.Location = new System.Drawing.Point(608, 8);
            btnClose.Name = "btnClose";
            btnClose.NotSupportBackgroundImage = null;
            btnClose.NotSupportFont = null;
            btnClose.NotSupportForeColor = System.Drawing.Color.Empty;
            btnClose.NotSupportLanClientModel = false;
            btnClose.NotSupportOfflineModel = false;
            btnClose.NotSupportPartialClientModel = false;
            btnClose.Selectable = false;
            btnClose.Size = new System.Drawing.Size(22, 22);
            btnClose.TabIndex = 10001;
            btnClose.TabStop = false;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += btnClose_Click;
            // 
            // panelBottom
            // 
            panelBottom.BackColor = System.Drawing.Color.White;
            panelBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            panelBottom.Controls.Add(tableLayoutPanel2);
            panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            panelBottom.Location = new System.Drawing.Point(0, 546);
            panelBottom.Margin = new System.Windows.Forms.Padding(0);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new System.Drawing.Size(640, 54);
            panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(btnSave, 1, 0);
            tableLayoutPanel2.Controls.Add(btnCancel, 3, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(640, 54);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // btnSave
            // 
            btnSave.AccessibleName = "保存";
            btnSave.ActionDescription = null;
            btnSave.ActionName = null;
            btnSave.BackgroundImage = Properties.Resources.bg_btn2;
            btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSave.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnSave.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            btnSave.Location = new System.Drawing.Point(180, 0);
            btnSave.Margin = new System.Windows.Forms.Padding(0);
            btnSave.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            btnSave.MouseEnterFont = null;
            btnSave.MouseEnterForeColor = System.Drawing.Color.White;
            btnSave.Name = "btnSave";
            btnSave.NotSupportBackgroundImage = null;
            btnSave.NotSupportFont = null;
            btnSave.NotSupportForeColor = System.Drawing.Color.Empty;
            btnSave.NotSupportLanClientModel = false;
            btnSave.NotSupportOfflineModel = false;
            btnSave.NotSupportPartialClientModel = false;
            btnSave.Selectable = false;
            btnSave.Size = new System.Drawing.Size(130, 28);
            btnSave.TabIndex = 1;
            btnSave.Text = "保存";
            btnSave.ToolTipText = null;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.AccessibleName = "取消";
            btnCancel.ActionDescription = null;
            btnCancel.ActionName = null;
            btnCancel.BackgroundImage = Properties.Resources.bg_btn2;
            btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            btnCancel.Location = new System.Drawing.Point(330, 0);
            btnCancel.Margin = new System.Windows.Forms.Padding(0);
            btnCancel.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            btnCancel.MouseEnterFont = null;
            btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            btnCancel.Name = "btnCancel";
            btnCancel.NotSupportBackgroundImage = null;
            btnCancel.NotSupportFont = null;
            btnCancel.NotSupportForeColor = System.Drawing.Color.Empty;
            btnCancel.NotSupportLanClientModel = false;
            btnCancel.NotSupportOfflineModel = false;
            btnCancel.NotSupportPartialClientModel = false;
            btnCancel.Selectable = false;
            btnCancel.Size = new System.Drawing.Size(130, 28);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "取消";
            btnCancel.ToolTipText = null;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnClose_Click;
            // 
            // panelMain
            // 
            panelMain.BackColor = System.Drawing.Color.White;
            panelMain.Controls.Add(gbCustomSignInCodeExtract);
            panelMain.Controls.Add(groupBox5);
            panelMain.Controls.Add(groupBox4);
            panelMain.Controls.Add(groupBox3);
            panelMain.Controls.Add(groupBox2);
            panelMain.Controls.Add(groupBox1);
            panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            panelMain.Location = new System.Drawing.Point(0, 36);
            panelMain.Margin = new System.Windows.Forms.Padding(0);
            panelMain.Name = "panelMain";
            panelMain.Size = new System.Drawing.Size(640, 510);
            panelMain.TabIndex = 3;
            // 
            // gbCustomSignInCodeExtract
            // 
            gbCustomSignInCodeExtract.AccessibleName = "自定义签到码提取规则";
            gbCustomSignInCodeExtract.Controls.Add(lblTestCustomRegex);
            gbCustomSignInCodeExtract.Controls.Add(label14);
            gbCustomSignInCodeExtract.Controls.Add(ntbCustomSignInCodeExtractResultIndex);
            gbCustomSignInCodeExtract.Controls.Add(label13);
            gbCustomSignInCodeExtract.Controls.Add(tbCustomSignInCodeExtractRegex);
            gbCustomSignInCodeExtract.Controls.Add(cbEnableCustomSignInCodeExtract);
            gbCustomSignInCodeExtract.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            gbCustomSignInCodeExtract.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            gbCustomSignInCodeExtract.Location = new System.Drawing.Point(30, 421);
            gbCustomSignInCodeExtract.Name = "gbCustomSignInCodeExtract";
            gbCustomSignInCodeExtract.Size = new System.Drawing.Size(580, 78);
            gbCustomSignInCodeExtract.TabIndex = 5;
            gbCustomSignInCodeExtract.TabStop = false;
            gbCustomSignInCodeExtract.Text = "自定义签到码提取规则";
            // 
            // lblTestCustomRegex
            // 
            lblTestCustomRegex.AccessibleName = "测试提取";
            lblTestCustomRegex.AutoSize = true;
            lblTestCustomRegex.BackColor = System.Drawing.Color.Transparent;
            lblTestCustomRegex.Cursor = System.Windows.Forms.Cursors.Hand;
            lblTestCustomRegex.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lblTestCustomRegex.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            lblTestCustomRegex.Location = new System.Drawing.Point(438, 47);
            lblTestCustomRegex.Name = "lblTestCustomRegex";
            lblTestCustomRegex.Size = new System.Drawing.Size(61, 19);
            lblTestCustomRegex.TabIndex = 10012;
            lblTestCustomRegex.Text = "测试提取";
            lblTestCustomRegex.Click += lblTestCustomRegex_Click;
            // 
            // label14
            // 
            label14.AccessibleName = "提取正则表达式：";
            label14.AutoSize = true;
            label14.BackColor = System.Drawing.Color.Transparent;
            label14.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label14.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label14.Location = new System.Drawing.Point(17, 46);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(113, 19);
            label14.TabIndex = 10011;
            label14.Text = "提取正则表达式：";
            // 
            // ntbCustomSignInCodeExtractResultIndex
            // 
            ntbCustomSignInCodeExtractResultIndex.Font = new System.Drawing.Font("微软雅黑", 9F);
            ntbCustomSignInCodeExtractResultIndex.ForeColor = System.Drawing.Color.Black;
            ntbCustomSignInCodeExtractResultIndex.Location = new System.Drawing.Point(382, 46);
            ntbCustomSignInCodeExtractResultIndex.Name = "ntbCustomSignInCodeExtractResultIndex";
            ntbCustomSignInCodeExtractResultIndex.Size = new System.Drawing.Size(50, 23);
            ntbCustomSignInCodeExtractResultIndex.TabIndex = 10010;
            // 
            // label13
            // 
            label13.AccessibleName = "匹配结果索引：";
            label13.AutoSize = true;
            label13.BackColor = System.Drawing.Color.Transparent;
            label13.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label13.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label13.Location = new System.Drawing.Point(287, 47);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(100, 19);
            label13.TabIndex = 10009;
            label13.Text = "匹配结果索引：";
            // 
            // tbCustomSignInCodeExtractRegex
            // 
            tbCustomSignInCodeExtractRegex.Font = new System.Drawing.Font("微软雅黑", 9F);
            tbCustomSignInCodeExtractRegex.Location = new System.Drawing.Point(131, 46);
            tbCustomSignInCodeExtractRegex.Name = "tbCustomSignInCodeExtractRegex";
            tbCustomSignInCodeExtractRegex.Size = new System.Drawing.Size(150, 23);
            tbCustomSignInCodeExtractRegex.TabIndex = 16;
            // 
            // cbEnableCustomSignInCodeExtract
            // 
            cbEnableCustomSignInCodeExtract.AccessibleName = "启用自定义签到码提取";
            cbEnableCustomSignInCodeExtract.AutoSize = true;
            cbEnableCustomSignInCodeExtract.Cursor = System.Windows.Forms.Cursors.Hand;
            cbEnableCustomSignInCodeExtract.FlatAppearance.BorderSize = 0;
            cbEnableCustomSignInCodeExtract.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            cbEnableCustomSignInCodeExtract.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            cbEnableCustomSignInCodeExtract.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cbEnableCustomSignInCodeExtract.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cbEnableCustomSignInCodeExtract.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            cbEnableCustomSignInCodeExtract.Location = new System.Drawing.Point(21, 19);
            cbEnableCustomSignInCodeExtract.Margin = new System.Windows.Forms.Padding(0);
            cbEnableCustomSignInCodeExtract.Name = "cbEnableCustomSignInCodeExtract";
            cbEnableCustomSignInCodeExtract.Size = new System.Drawing.Size(155, 23);
            cbEnableCustomSignInCodeExtract.TabIndex = 15;
            cbEnableCustomSignInCodeExtract.Text = "启用自定义签到码提取";
            cbEnableCustomSignInCodeExtract.UseVisualStyleBackColor = true;
            cbEnableCustomSignInCodeExtract.CheckedChanged += cbEnableCustomSignInCodeExtract_CheckedChanged;
            // 
            // groupBox5
            // 
            groupBox5.AccessibleName = "头像采集摄像头控制";
            groupBox5.Controls.Add(lblVideoErrMsg);
            groupBox5.Controls.Add(cbInputVideoDeviceId);
            groupBox5.Controls.Add(label9);
            groupBox5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            groupBox5.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            groupBox5.Location = new System.Drawing.Point(30, 353);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(580, 60);
            groupBox5.TabIndex = 4;
            groupBox5.TabStop = false;
            groupBox5.Text = "头像采集摄像头控制";
            // 
            // lblVideoErrMsg
            // 
            lblVideoErrMsg.AutoSize = true;
            lblVideoErrMsg.BackColor = System.Drawing.Color.Transparent;
            lblVideoErrMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lblVideoErrMsg.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            lblVideoErrMsg.Location = new System.Drawing.Point(377, 28);
            lblVideoErrMsg.Name = "lblVideoErrMsg";
            lblVideoErrMsg.Size = new System.Drawing.Size(0, 17);
            lblVideoErrMsg.TabIndex = 10004;
            lblVideoErrMsg.Visible = false;
            // 
            // cbInputVideoDeviceId
            // 
            cbInputVideoDeviceId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbInputVideoDeviceId.Font = new System.Drawing.Font("微软雅黑", 9F);
            cbInputVideoDeviceId.FormattingEnabled = true;
            cbInputVideoDeviceId.Location = new System.Drawing.Point(190, 25);
            cbInputVideoDeviceId.Name = "cbInputVideoDeviceId";
            cbInputVideoDeviceId.Size = new System.Drawing.Size(181, 25);
            cbInputVideoDeviceId.TabIndex = 4;
            // 
            // label9
            // 
            label9.AccessibleName = "请选择使用的摄像头：";
            label9.AutoSize = true;
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label9.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label9.Location = new System.Drawing.Point(45, 26);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(139, 19);
            label9.TabIndex = 3;
            label9.Text = "请选择使用的摄像头：";
            // 
            // groupBox4
            // 
            groupBox4.AccessibleName = "签到频率控制";
            groupBox4.Controls.Add(label7);
            groupBox4.Controls.Add(ntbMinSignInIntervalSeconds);
            groupBox4.Controls.Add(label6);
            groupBox4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            groupBox4.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            groupBox4.Location = new System.Drawing.Point(30, 284);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(580, 60);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "签到频率控制";
            // 
            // label7
            // 
            label7.AccessibleName = "秒";
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label7.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label7.Location = new System.Drawing.Point(330, 27);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(22, 19);
            label7.TabIndex = 10009;
            label7.Text = "秒";
            // 
            // ntbMinSignInIntervalSeconds
            // 
            ntbMinSignInIntervalSeconds.Font = new System.Drawing.Font("微软雅黑", 9F);
            ntbMinSignInIntervalSeconds.ForeColor = System.Drawing.Color.Black;
            ntbMinSignInIntervalSeconds.Location = new System.Drawing.Point(276, 26);
            ntbMinSignInIntervalSeconds.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            ntbMinSignInIntervalSeconds.Name = "ntbMinSignInIntervalSeconds";
            ntbMinSignInIntervalSeconds.Size = new System.Drawing.Size(50, 23);
            ntbMinSignInIntervalSeconds.TabIndex = 10008;
            ntbMinSignInIntervalSeconds.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label6
            // 
            label6.AccessibleName = "同一个签到码重复签到最小间隔时间：";
            label6.AutoSize = true;
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label6.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label6.Location = new System.Drawing.Point(45, 26);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(230, 19);
            label6.TabIndex = 3;
            label6.Text = "同一个签到码重复签到最小间隔时间：";
            // 
            // groupBox3
            // 
            groupBox3.AccessibleName = "数据同步控制";
            groupBox3.Controls.Add(label11);
            groupBox3.Controls.Add(ntbMaxDownloadDataPageSize);
            groupBox3.Controls.Add(label12);
            groupBox3.Controls.Add(label10);
            groupBox3.Controls.Add(ntbMaxDownloadDataThreadCount);
            groupBox3.Controls.Add(label8);
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(ntbAutoModeDataSynchIntervalSeconds);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(ntbOnlineModeDataSynchIntervalSeconds);
            groupBox3.Controls.Add(cbOnlineEnableAutoDown);
            groupBox3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            groupBox3.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            groupBox3.Location = new System.Drawing.Point(30, 144);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(580, 132);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "数据同步控制";
            // 
            // label11
            // 
            label11.AccessibleName = "条";
            label11.AutoSize = true;
            label11.BackColor = System.Drawing.Color.Transparent;
            label11.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label11.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label11.Location = new System.Drawing.Point(511, 94);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(22, 19);
            label11.TabIndex = 10013;
            label11.Text = "条";
            // 
            // ntbMaxDownloadDataPageSize
            // 
            ntbMaxDownloadDataPageSize.Font = new System.Drawing.Font("微软雅黑", 9F);
            ntbMaxDownloadDataPageSize.ForeColor = System.Drawing.Color.Black;
            ntbMaxDownloadDataPageSize.Location = new System.Drawing.Point(452, 92);
            ntbMaxDownloadDataPageSize.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            ntbMaxDownloadDataPageSize.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            ntbMaxDownloadDataPageSize.Name = "ntbMaxDownloadDataPageSize";
            ntbMaxDownloadDataPageSize.Size = new System.Drawing.Size(58, 23);
            ntbMaxDownloadDataPageSize.TabIndex = 10012;
            ntbMaxDownloadDataPageSize.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // label12
            // 
            label12.AccessibleName = "下载名单最大分页大小：";
            label12.AutoSize = true;
            label12.BackColor = System.Drawing.Color.Transparent;
            label12.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label12.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label12.Location = new System.Drawing.Point(299, 93);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(152, 19);
            label12.TabIndex = 10011;
            label12.Text = "下载名单最大分页大小：";
            // 
            // label10
            // 
            label10.AccessibleName = "个";
            label10.AutoSize = true;
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label10.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label10.Location = new System.Drawing.Point(261, 94);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(22, 19);
            label10.TabIndex = 10010;
            label10.Text = "个";
            // 
            // ntbMaxDownloadDataThreadCount
            // 
            ntbMaxDownloadDataThreadCount.Font = new System.Drawing.Font("微软雅黑", 9F);
            ntbMaxDownloadDataThreadCount.ForeColor = System.Drawing.Color.Black;
            ntbMaxDownloadDataThreadCount.Location = new System.Drawing.Point(210, 92);
            ntbMaxDownloadDataThreadCount.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            ntbMaxDownloadDataThreadCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            ntbMaxDownloadDataThreadCount.Name = "ntbMaxDownloadDataThreadCount";
            ntbMaxDownloadDataThreadCount.Size = new System.Drawing.Size(50, 23);
            ntbMaxDownloadDataThreadCount.TabIndex = 10009;
            ntbMaxDownloadDataThreadCount.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label8
            // 
            label8.AccessibleName = "下载名单最大允许线程数：";
            label8.AutoSize = true;
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label8.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label8.Location = new System.Drawing.Point(45, 93);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(165, 19);
            label8.TabIndex = 10008;
            label8.Text = "下载名单最大允许线程数：";
            // 
            // label5
            // 
            label5.AccessibleName = "秒";
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label5.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label5.Location = new System.Drawing.Point(295, 59);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(22, 19);
            label5.TabIndex = 10007;
            label5.Text = "秒";
            // 
            // ntbAutoModeDataSynchIntervalSeconds
            // 
            ntbAutoModeDataSynchIntervalSeconds.Font = new System.Drawing.Font("微软雅黑", 9F);
            ntbAutoModeDataSynchIntervalSeconds.ForeColor = System.Drawing.Color.Black;
            ntbAutoModeDataSynchIntervalSeconds.Location = new System.Drawing.Point(241, 58);
            ntbAutoModeDataSynchIntervalSeconds.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            ntbAutoModeDataSynchIntervalSeconds.Name = "ntbAutoModeDataSynchIntervalSeconds";
            ntbAutoModeDataSynchIntervalSeconds.Size = new System.Drawing.Size(50, 23);
            ntbAutoModeDataSynchIntervalSeconds.TabIndex = 10006;
            ntbAutoModeDataSynchIntervalSeconds.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label4
            // 
            label4.AccessibleName = "【智能模式】定时同步间隔时间：";
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label4.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label4.Location = new System.Drawing.Point(37, 58);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(204, 19);
            label4.TabIndex = 10005;
            label4.Text = "【智能模式】定时同步间隔时间：";
            // 
            // label3
            // 
            label3.AccessibleName = "秒";
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label3.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label3.Location = new System.Drawing.Point(442, 27);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(22, 19);
            label3.TabIndex = 10004;
            label3.Text = "秒";
            // 
            // ntbOnlineModeDataSynchIntervalSeconds
            // 
            ntbOnlineModeDataSynchIntervalSeconds.Font = new System.Drawing.Font("微软雅黑", 9F);
            ntbOnlineModeDataSynchIntervalSeconds.ForeColor = System.Drawing.Color.Black;
            ntbOnlineModeDataSynchIntervalSeconds.Location = new System.Drawing.Point(388, 26);
            ntbOnlineModeDataSynchIntervalSeconds.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            ntbOnlineModeDataSynchIntervalSeconds.Name = "ntbOnlineModeDataSynchIntervalSeconds";
            ntbOnlineModeDataSynchIntervalSeconds.Size = new System.Drawing.Size(50, 23);
            ntbOnlineModeDataSynchIntervalSeconds.TabIndex = 15;
            ntbOnlineModeDataSynchIntervalSeconds.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // cbOnlineEnableAutoDown
            // 
            cbOnlineEnableAutoDown.AccessibleName = "【在线模式】启用定时同步数据    定时同步间隔时间：";
            cbOnlineEnableAutoDown.AutoSize = true;
            cbOnlineEnableAutoDown.Cursor = System.Windows.Forms.Cursors.Hand;
            cbOnlineEnableAutoDown.FlatAppearance.BorderSize = 0;
            cbOnlineEnableAutoDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            cbOnlineEnableAutoDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            cbOnlineEnableAutoDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cbOnlineEnableAutoDown.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            cbOnlineEnableAutoDown.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            cbOnlineEnableAutoDown.Location = new System.Drawing.Point(49, 25);
            cbOnlineEnableAutoDown.Margin = new System.Windows.Forms.Padding(0);
            cbOnlineEnableAutoDown.Name = "cbOnlineEnableAutoDown";
            cbOnlineEnableAutoDown.Size = new System.Drawing.Size(340, 23);
            cbOnlineEnableAutoDown.TabIndex = 14;
            cbOnlineEnableAutoDown.Text = "【在线模式】启用定时同步数据    定时同步间隔时间：";
            cbOnlineEnableAutoDown.UseVisualStyleBackColor = true;
            cbOnlineEnableAutoDown.CheckedChanged += cbOnlineEnableAutoDown_CheckedChanged;
            // 
            // groupBox2
            // 
            groupBox2.AccessibleName = "Logo显示控制";
            groupBox2.Controls.Add(rbtnHideLogo);
            groupBox2.Controls.Add(rbtnShowLogo);
            groupBox2.Controls.Add(label2);
            groupBox2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            groupBox2.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            groupBox2.Location = new System.Drawing.Point(30, 76);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(580, 60);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Logo显示控制";
            // 
            // rbtnHideLogo
            // 
            rbtnHideLogo.AccessibleName = "隐藏";
            rbtnHideLogo.AutoSize = true;
            rbtnHideLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            rbtnHideLogo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            rbtnHideLogo.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            rbtnHideLogo.Location = new System.Drawing.Point(222, 24);
            rbtnHideLogo.Name = "rbtnHideLogo";
            rbtnHideLogo.Size = new System.Drawing.Size(52, 23);
            rbtnHideLogo.TabIndex = 10004;
            rbtnHideLogo.Text = "隐藏";
            rbtnHideLogo.UseVisualStyleBackColor = true;
            // 
            // rbtnShowLogo
            // 
            rbtnShowLogo.AccessibleName = "显示";
            rbtnShowLogo.AutoSize = true;
            rbtnShowLogo.Checked = true;
            rbtnShowLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            rbtnShowLogo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            rbtnShowLogo.Location = new System.Drawing.Point(164, 24);
            rbtnShowLogo.Name = "rbtnShowLogo";
            rbtnShowLogo.Size = new System.Drawing.Size(52, 23);
            rbtnShowLogo.TabIndex = 4;
            rbtnShowLogo.TabStop = true;
            rbtnShowLogo.Text = "显示";
            rbtnShowLogo.UseVisualStyleBackColor = true;
            rbtnShowLogo.CheckedChanged += rbtnShowLogo_CheckedChanged;
            // 
            // label2
            // 
            label2.AccessibleName = "显示系统LOGO：";
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label2.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label2.Location = new System.Drawing.Point(45, 26);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(113, 19);
            label2.TabIndex = 3;
            label2.Text = "显示系统LOGO：";
            // 
            // groupBox1
            // 
            groupBox1.AccessibleName = "缓存控制";
            groupBox1.Controls.Add(lblClearClients);
            groupBox1.Controls.Add(rbtnDisableCache);
            groupBox1.Controls.Add(rbtnEnableCache);
            groupBox1.Controls.Add(label1);
            groupBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            groupBox1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            groupBox1.Location = new System.Drawing.Point(30, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(580, 60);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "缓存控制";
            // 
            // rbtnDisableCache
            // 
            rbtnDisableCache.AccessibleName = "禁用";
            rbtnDisableCache.AutoSize = true;
            rbtnDisableCache.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            rbtnDisableCache.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            rbtnDisableCache.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            rbtnDisableCache.Location = new System.Drawing.Point(222, 24);
            rbtnDisableCache.Name = "rbtnDisableCache";
            rbtnDisableCache.Size = new System.Drawing.Size(52, 23);
            rbtnDisableCache.TabIndex = 10004;
            rbtnDisableCache.Text = "禁用";
            rbtnDisableCache.UseVisualStyleBackColor = true;
            // 
            // rbtnEnableCache
            // 
            rbtnEnableCache.AccessibleName = "启用";
            rbtnEnableCache.AutoSize = true;
            rbtnEnableCache.Checked = true;
            rbtnEnableCache.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            rbtnEnableCache.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            rbtnEnableCache.Location = new System.Drawing.Point(164, 24);
            rbtnEnableCache.Name = "rbtnEnableCache";
            rbtnEnableCache.Size = new System.Drawing.Size(52, 23);
            rbtnEnableCache.TabIndex = 4;
            rbtnEnableCache.TabStop = true;
            rbtnEnableCache.Text = "启用";
            rbtnEnableCache.UseVisualStyleBackColor = true;
            rbtnEnableCache.CheckedChanged += rbtnEnableCache_CheckedChanged;
            // 
            // label1
            // 
            label1.AccessibleName = "缓存参会者名单：";
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            label1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            label1.Location = new System.Drawing.Point(45, 26);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(113, 19);
            label1.TabIndex = 10003;
            label1.Text = "缓存参会者名单：";
            // 
            // lblClearClients
            // 
            lblClearClients.AccessibleName = "";
            lblClearClients.AutoSize = true;
            lblClearClients.BackColor = System.Drawing.Color.Transparent;
            lblClearClients.Cursor = System.Windows.Forms.Cursors.Hand;
            lblClearClients.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lblClearClients.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            lblClearClients.Location = new System.Drawing.Point(487, 24);
            lblClearClients.Name = "lblClearClients";
            lblClearClients.Size = new System.Drawing.Size(87, 19);
            lblClearClients.TabIndex = 10013;
            lblClearClients.Text = "清理其它分机";
            lblClearClients.Visible = false;
            lblClearClients.Click += lblClearClients_Click;
            // 
            // FrmSystemConfig
            // 
            AccessibleName = "网络检测结果";
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(640, 600);
            ControlBox = false;
            Controls.Add(tableLayoutPanelAll);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSystemConfig";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "网络检测结果";
            Load += FrmSystemConfig_Load;
            tableLayoutPanelAll.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            panelBottom.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            gbCustomSignInCodeExtract.ResumeLayout(false);
            gbCustomSignInCodeExtract.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ntbCustomSignInCodeExtractResultIndex).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ntbMinSignInIntervalSeconds).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ntbMaxDownloadDataPageSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)ntbMaxDownloadDataThreadCount).EndInit();
            ((System.ComponentModel.ISupportInitialize)ntbAutoModeDataSynchIntervalSeconds).EndInit();
            ((System.ComponentModel.ISupportInitialize)ntbOnlineModeDataSynchIntervalSeconds).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label lblTitle;
        private NoFoucsButton btnClose;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private MouseEnterStyleExButton btnSave;
        private MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtnEnableCache;
        private System.Windows.Forms.RadioButton rbtnDisableCache;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtnHideLogo;
        private System.Windows.Forms.RadioButton rbtnShowLogo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbOnlineEnableAutoDown;
        private System.Windows.Forms.NumericUpDown ntbOnlineModeDataSynchIntervalSeconds;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown ntbAutoModeDataSynchIntervalSeconds;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown ntbMinSignInIntervalSeconds;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbInputVideoDeviceId;
        private System.Windows.Forms.Label lblVideoErrMsg;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown ntbMaxDownloadDataThreadCount;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown ntbMaxDownloadDataPageSize;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox gbCustomSignInCodeExtract;
        private System.Windows.Forms.CheckBox cbEnableCustomSignInCodeExtract;
        private System.Windows.Forms.TextBox tbCustomSignInCodeExtractRegex;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown ntbCustomSignInCodeExtractResultIndex;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblTestCustomRegex;
        private System.Windows.Forms.Label lblClearClients;
    }
}
