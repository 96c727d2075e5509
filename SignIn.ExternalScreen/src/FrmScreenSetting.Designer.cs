using SignIn.ExternalScreen.Classes;

namespace SignIn.ExternalScreen
{
    partial class FrmScreenSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private readonly ExternalScreenStyle _currentStyle;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxHandSignIn = new System.Windows.Forms.GroupBox();
            this.cbEnableKeyboardSignIn = new System.Windows.Forms.CheckBox();
            this.btnKbNoteForeColor = new System.Windows.Forms.Button();
            this.btnKbTitleForeColor = new System.Windows.Forms.Button();
            this.tbKbSignInTitle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbKbSignInNotice = new System.Windows.Forms.RichTextBox();
            this.groupBoxScanCode = new System.Windows.Forms.GroupBox();
            this.btnScanCodeNoteForeColor = new System.Windows.Forms.Button();
            this.btnScanCodeTitleForeColor = new System.Windows.Forms.Button();
            this.cbEnableScanSignIn = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbScanSignInTitle = new System.Windows.Forms.TextBox();
            this.tbScanSignInNotice = new System.Windows.Forms.RichTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxSignInStatus = new System.Windows.Forms.GroupBox();
            this.tbMaxErrorCountText = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.nudMaxErrorCount = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.btnSignInNotAllowFont = new System.Windows.Forms.Button();
            this.btnSignInNotFindFont = new System.Windows.Forms.Button();
            this.btnSignInRepeatFont = new System.Windows.Forms.Button();
            this.btnSignInSuccessFont = new System.Windows.Forms.Button();
            this.btnFaceIdentifyForeColor = new System.Windows.Forms.Button();
            this.btnFaceIdentifyFont = new System.Windows.Forms.Button();
            this.btnMustHaveFaceFont = new System.Windows.Forms.Button();
            this.btnMustHaveFaceForeColor = new System.Windows.Forms.Button();
            this.tbFaceIdentifyText = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbMustHaveFaceText = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbSuccessfulWaitInterval = new System.Windows.Forms.NumericUpDown();
            this.tbAutoBackIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            this.btnSignInSuccessForeColor = new System.Windows.Forms.Button();
            this.btnSignInMobileRepeatForeColor = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.tbSignInMobileRepeat = new System.Windows.Forms.TextBox();
            this.btnSignInNotAllowForeColor = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.tbSignInNotAllow = new System.Windows.Forms.TextBox();
            this.btnSignInErrorInputForeColor = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSignInNotFindForeColor = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.tbSignInSuccess = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbSignInErrorInput = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbSignInNotFind = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSignInRepeatForeColor = new System.Windows.Forms.Button();
            this.tbSignInRepeat = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.rbSynch = new System.Windows.Forms.RadioButton();
            this.rbAsynch = new System.Windows.Forms.RadioButton();
            this.tbFaceSignInSuccessWaitMessage = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBoxHandSignIn.SuspendLayout();
            this.groupBoxScanCode.SuspendLayout();
            this.groupBoxSignInStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxErrorCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuccessfulWaitInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAutoBackIntervalSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.btnSave.Location = new System.Drawing.Point(619, 661);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(179, 38);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = SignIn.Framework.Resource.SR.GetResource("保 存");
            this.btnSave.AccessibleName = "保 存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.btnClose.Location = new System.Drawing.Point(832, 661);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(73, 38);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label1.Location = new System.Drawing.Point(4, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "签到成功提示:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label2.Location = new System.Drawing.Point(174, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 20);
            this.label2.TabIndex = 7;
            this.label2.Text = "秒后返回到欢迎屏";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label3.Location = new System.Drawing.Point(34, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "签到须知:";
            // 
            // groupBoxHandSignIn
            // 
            this.groupBoxHandSignIn.Controls.Add(this.cbEnableKeyboardSignIn);
            this.groupBoxHandSignIn.Controls.Add(this.btnKbNoteForeColor);
            this.groupBoxHandSignIn.Controls.Add(this.btnKbTitleForeColor);
            this.groupBoxHandSignIn.Controls.Add(this.tbKbSignInTitle);
            this.groupBoxHandSignIn.Controls.Add(this.label4);
            this.groupBoxHandSignIn.Controls.Add(this.tbKbSignInNotice);
            this.groupBoxHandSignIn.Controls.Add(this.label3);
            this.groupBoxHandSignIn.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBoxHandSignIn.Location = new System.Drawing.Point(12, 433);
            this.groupBoxHandSignIn.Name = "groupBoxHandSignIn";
            this.groupBoxHandSignIn.Size = new System.Drawing.Size(449, 214);
            this.groupBoxHandSignIn.TabIndex = 9;
            this.groupBoxHandSignIn.TabStop = false;
            this.groupBoxHandSignIn.Text = "手动签到";
            // 
            // cbEnableKeyboardSignIn
            // 
            this.cbEnableKeyboardSignIn.AutoSize = true;
            this.cbEnableKeyboardSignIn.Location = new System.Drawing.Point(119, 26);
            this.cbEnableKeyboardSignIn.Name = "cbEnableKeyboardSignIn";
            this.cbEnableKeyboardSignIn.Size = new System.Drawing.Size(118, 24);
            this.cbEnableKeyboardSignIn.TabIndex = 28;
            this.cbEnableKeyboardSignIn.Text = "启用自助签到";
            this.cbEnableKeyboardSignIn.UseVisualStyleBackColor = true;
            // 
            // btnKbNoteForeColor
            // 
            this.btnKbNoteForeColor.BackColor = System.Drawing.Color.White;
            this.btnKbNoteForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnKbNoteForeColor.Location = new System.Drawing.Point(393, 103);
            this.btnKbNoteForeColor.Name = "btnKbNoteForeColor";
            this.btnKbNoteForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnKbNoteForeColor.TabIndex = 27;
            this.btnKbNoteForeColor.UseVisualStyleBackColor = false;
            this.btnKbNoteForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnKbTitleForeColor
            // 
            this.btnKbTitleForeColor.BackColor = System.Drawing.Color.White;
            this.btnKbTitleForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnKbTitleForeColor.Location = new System.Drawing.Point(393, 62);
            this.btnKbTitleForeColor.Name = "btnKbTitleForeColor";
            this.btnKbTitleForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnKbTitleForeColor.TabIndex = 26;
            this.btnKbTitleForeColor.UseVisualStyleBackColor = false;
            this.btnKbTitleForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // tbKbSignInTitle
            // 
            this.tbKbSignInTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbKbSignInTitle.Location = new System.Drawing.Point(119, 60);
            this.tbKbSignInTitle.Name = "tbKbSignInTitle";
            this.tbKbSignInTitle.Size = new System.Drawing.Size(268, 27);
            this.tbKbSignInTitle.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label4.Location = new System.Drawing.Point(49, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 20);
            this.label4.TabIndex = 10;
            this.label4.Text = "提示语:";
            // 
            // tbKbSignInNotice
            // 
            this.tbKbSignInNotice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbKbSignInNotice.Location = new System.Drawing.Point(119, 103);
            this.tbKbSignInNotice.Name = "tbKbSignInNotice";
            this.tbKbSignInNotice.Size = new System.Drawing.Size(268, 101);
            this.tbKbSignInNotice.TabIndex = 9;
            this.tbKbSignInNotice.Text = "";
            // 
            // groupBoxScanCode
            // 
            this.groupBoxScanCode.Controls.Add(this.btnScanCodeNoteForeColor);
            this.groupBoxScanCode.Controls.Add(this.btnScanCodeTitleForeColor);
            this.groupBoxScanCode.Controls.Add(this.cbEnableScanSignIn);
            this.groupBoxScanCode.Controls.Add(this.label7);
            this.groupBoxScanCode.Controls.Add(this.tbScanSignInTitle);
            this.groupBoxScanCode.Controls.Add(this.tbScanSignInNotice);
            this.groupBoxScanCode.Controls.Add(this.label8);
            this.groupBoxScanCode.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBoxScanCode.Location = new System.Drawing.Point(477, 433);
            this.groupBoxScanCode.Name = "groupBoxScanCode";
            this.groupBoxScanCode.Size = new System.Drawing.Size(449, 214);
            this.groupBoxScanCode.TabIndex = 16;
            this.groupBoxScanCode.TabStop = false;
            this.groupBoxScanCode.Text = "扫码签到";
            // 
            // btnScanCodeNoteForeColor
            // 
            this.btnScanCodeNoteForeColor.BackColor = System.Drawing.Color.White;
            this.btnScanCodeNoteForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScanCodeNoteForeColor.Location = new System.Drawing.Point(393, 103);
            this.btnScanCodeNoteForeColor.Name = "btnScanCodeNoteForeColor";
            this.btnScanCodeNoteForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnScanCodeNoteForeColor.TabIndex = 28;
            this.btnScanCodeNoteForeColor.UseVisualStyleBackColor = false;
            this.btnScanCodeNoteForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnScanCodeTitleForeColor
            // 
            this.btnScanCodeTitleForeColor.BackColor = System.Drawing.Color.White;
            this.btnScanCodeTitleForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScanCodeTitleForeColor.Location = new System.Drawing.Point(393, 61);
            this.btnScanCodeTitleForeColor.Name = "btnScanCodeTitleForeColor";
            this.btnScanCodeTitleForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnScanCodeTitleForeColor.TabIndex = 27;
            this.btnScanCodeTitleForeColor.UseVisualStyleBackColor = false;
            this.btnScanCodeTitleForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // cbEnableScanSignIn
            // 
            this.cbEnableScanSignIn.AutoSize = true;
            this.cbEnableScanSignIn.Location = new System.Drawing.Point(119, 26);
            this.cbEnableScanSignIn.Name = "cbEnableScanSignIn";
            this.cbEnableScanSignIn.Size = new System.Drawing.Size(118, 24);
            this.cbEnableScanSignIn.TabIndex = 14;
            this.cbEnableScanSignIn.Text = "启用扫码签到";
            this.cbEnableScanSignIn.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label7.Location = new System.Drawing.Point(49, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 20);
            this.label7.TabIndex = 11;
            this.label7.Text = "提示语:";
            // 
            // tbScanSignInTitle
            // 
            this.tbScanSignInTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbScanSignInTitle.Location = new System.Drawing.Point(119, 60);
            this.tbScanSignInTitle.Name = "tbScanSignInTitle";
            this.tbScanSignInTitle.Size = new System.Drawing.Size(268, 27);
            this.tbScanSignInTitle.TabIndex = 10;
            // 
            // tbScanSignInNotice
            // 
            this.tbScanSignInNotice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbScanSignInNotice.Location = new System.Drawing.Point(119, 102);
            this.tbScanSignInNotice.Name = "tbScanSignInNotice";
            this.tbScanSignInNotice.Size = new System.Drawing.Size(268, 102);
            this.tbScanSignInNotice.TabIndex = 9;
            this.tbScanSignInNotice.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label8.Location = new System.Drawing.Point(34, 102);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 20);
            this.label8.TabIndex = 8;
            this.label8.Text = "签到须知:";
            // 
            // groupBoxSignInStatus
            // 
            this.groupBoxSignInStatus.Controls.Add(this.tbFaceSignInSuccessWaitMessage);
            this.groupBoxSignInStatus.Controls.Add(this.label16);
            this.groupBoxSignInStatus.Controls.Add(this.tbMaxErrorCountText);
            this.groupBoxSignInStatus.Controls.Add(this.label20);
            this.groupBoxSignInStatus.Controls.Add(this.nudMaxErrorCount);
            this.groupBoxSignInStatus.Controls.Add(this.label18);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInNotAllowFont);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInNotFindFont);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInRepeatFont);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInSuccessFont);
            this.groupBoxSignInStatus.Controls.Add(this.btnFaceIdentifyForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.btnFaceIdentifyFont);
            this.groupBoxSignInStatus.Controls.Add(this.btnMustHaveFaceFont);
            this.groupBoxSignInStatus.Controls.Add(this.btnMustHaveFaceForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.tbFaceIdentifyText);
            this.groupBoxSignInStatus.Controls.Add(this.label15);
            this.groupBoxSignInStatus.Controls.Add(this.tbMustHaveFaceText);
            this.groupBoxSignInStatus.Controls.Add(this.label14);
            this.groupBoxSignInStatus.Controls.Add(this.tbSuccessfulWaitInterval);
            this.groupBoxSignInStatus.Controls.Add(this.tbAutoBackIntervalSeconds);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInSuccessForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInMobileRepeatForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.label19);
            this.groupBoxSignInStatus.Controls.Add(this.tbSignInMobileRepeat);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInNotAllowForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.label17);
            this.groupBoxSignInStatus.Controls.Add(this.tbSignInNotAllow);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInErrorInputForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.label6);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInNotFindForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.label13);
            this.groupBoxSignInStatus.Controls.Add(this.tbSignInSuccess);
            this.groupBoxSignInStatus.Controls.Add(this.label12);
            this.groupBoxSignInStatus.Controls.Add(this.tbSignInErrorInput);
            this.groupBoxSignInStatus.Controls.Add(this.label11);
            this.groupBoxSignInStatus.Controls.Add(this.tbSignInNotFind);
            this.groupBoxSignInStatus.Controls.Add(this.label10);
            this.groupBoxSignInStatus.Controls.Add(this.btnSignInRepeatForeColor);
            this.groupBoxSignInStatus.Controls.Add(this.tbSignInRepeat);
            this.groupBoxSignInStatus.Controls.Add(this.label5);
            this.groupBoxSignInStatus.Controls.Add(this.label1);
            this.groupBoxSignInStatus.Controls.Add(this.label2);
            this.groupBoxSignInStatus.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBoxSignInStatus.Location = new System.Drawing.Point(12, 14);
            this.groupBoxSignInStatus.Name = "groupBoxSignInStatus";
            this.groupBoxSignInStatus.Size = new System.Drawing.Size(914, 413);
            this.groupBoxSignInStatus.TabIndex = 11;
            this.groupBoxSignInStatus.TabStop = false;
            this.groupBoxSignInStatus.Text = "签到状态设置";
            // 
            // tbMaxErrorCountText
            // 
            this.tbMaxErrorCountText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMaxErrorCountText.Location = new System.Drawing.Point(306, 339);
            this.tbMaxErrorCountText.Name = "tbMaxErrorCountText";
            this.tbMaxErrorCountText.Size = new System.Drawing.Size(581, 27);
            this.tbMaxErrorCountText.TabIndex = 53;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(177, 341);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(118, 20);
            this.label20.TabIndex = 52;
            this.label20.Text = "次识别错误提示:";
            // 
            // nudMaxErrorCount
            // 
            this.nudMaxErrorCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudMaxErrorCount.Location = new System.Drawing.Point(119, 339);
            this.nudMaxErrorCount.Name = "nudMaxErrorCount";
            this.nudMaxErrorCount.Size = new System.Drawing.Size(50, 27);
            this.nudMaxErrorCount.TabIndex = 51;
            this.nudMaxErrorCount.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(68, 339);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(39, 20);
            this.label18.TabIndex = 50;
            this.label18.Text = "连续";
            // 
            // btnSignInNotAllowFont
            // 
            this.btnSignInNotAllowFont.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInNotAllowFont.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSignInNotAllowFont.Location = new System.Drawing.Point(774, 203);
            this.btnSignInNotAllowFont.Name = "btnSignInNotAllowFont";
            this.btnSignInNotAllowFont.Size = new System.Drawing.Size(78, 23);
            this.btnSignInNotAllowFont.TabIndex = 49;
            this.btnSignInNotAllowFont.Text = "字体";
            this.btnSignInNotAllowFont.UseVisualStyleBackColor = true;
            this.btnSignInNotAllowFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnSignInNotFindFont
            // 
            this.btnSignInNotFindFont.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInNotFindFont.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSignInNotFindFont.Location = new System.Drawing.Point(773, 132);
            this.btnSignInNotFindFont.Name = "btnSignInNotFindFont";
            this.btnSignInNotFindFont.Size = new System.Drawing.Size(78, 23);
            this.btnSignInNotFindFont.TabIndex = 47;
            this.btnSignInNotFindFont.Text = "字体";
            this.btnSignInNotFindFont.UseVisualStyleBackColor = true;
            this.btnSignInNotFindFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnSignInRepeatFont
            // 
            this.btnSignInRepeatFont.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInRepeatFont.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSignInRepeatFont.Location = new System.Drawing.Point(773, 62);
            this.btnSignInRepeatFont.Name = "btnSignInRepeatFont";
            this.btnSignInRepeatFont.Size = new System.Drawing.Size(78, 23);
            this.btnSignInRepeatFont.TabIndex = 46;
            this.btnSignInRepeatFont.Text = "字体";
            this.btnSignInRepeatFont.UseVisualStyleBackColor = true;
            this.btnSignInRepeatFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnSignInSuccessFont
            // 
            this.btnSignInSuccessFont.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInSuccessFont.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSignInSuccessFont.Location = new System.Drawing.Point(774, 30);
            this.btnSignInSuccessFont.Name = "btnSignInSuccessFont";
            this.btnSignInSuccessFont.Size = new System.Drawing.Size(78, 23);
            this.btnSignInSuccessFont.TabIndex = 45;
            this.btnSignInSuccessFont.Text = "字体";
            this.btnSignInSuccessFont.UseVisualStyleBackColor = true;
            this.btnSignInSuccessFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnFaceIdentifyForeColor
            // 
            this.btnFaceIdentifyForeColor.BackColor = System.Drawing.SystemColors.Control;
            this.btnFaceIdentifyForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaceIdentifyForeColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFaceIdentifyForeColor.Location = new System.Drawing.Point(857, 303);
            this.btnFaceIdentifyForeColor.Name = "btnFaceIdentifyForeColor";
            this.btnFaceIdentifyForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnFaceIdentifyForeColor.TabIndex = 42;
            this.btnFaceIdentifyForeColor.UseVisualStyleBackColor = false;
            this.btnFaceIdentifyForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnFaceIdentifyFont
            // 
            this.btnFaceIdentifyFont.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFaceIdentifyFont.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnFaceIdentifyFont.Location = new System.Drawing.Point(774, 303);
            this.btnFaceIdentifyFont.Name = "btnFaceIdentifyFont";
            this.btnFaceIdentifyFont.Size = new System.Drawing.Size(78, 23);
            this.btnFaceIdentifyFont.TabIndex = 41;
            this.btnFaceIdentifyFont.Text = "字体";
            this.btnFaceIdentifyFont.UseVisualStyleBackColor = true;
            this.btnFaceIdentifyFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnMustHaveFaceFont
            // 
            this.btnMustHaveFaceFont.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMustHaveFaceFont.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnMustHaveFaceFont.Location = new System.Drawing.Point(774, 271);
            this.btnMustHaveFaceFont.Name = "btnMustHaveFaceFont";
            this.btnMustHaveFaceFont.Size = new System.Drawing.Size(78, 23);
            this.btnMustHaveFaceFont.TabIndex = 40;
            this.btnMustHaveFaceFont.Text = "字体";
            this.btnMustHaveFaceFont.UseVisualStyleBackColor = true;
            this.btnMustHaveFaceFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnMustHaveFaceForeColor
            // 
            this.btnMustHaveFaceForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMustHaveFaceForeColor.Location = new System.Drawing.Point(857, 271);
            this.btnMustHaveFaceForeColor.Name = "btnMustHaveFaceForeColor";
            this.btnMustHaveFaceForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnMustHaveFaceForeColor.TabIndex = 39;
            this.btnMustHaveFaceForeColor.UseVisualStyleBackColor = true;
            this.btnMustHaveFaceForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // tbFaceIdentifyText
            // 
            this.tbFaceIdentifyText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFaceIdentifyText.Location = new System.Drawing.Point(119, 303);
            this.tbFaceIdentifyText.Name = "tbFaceIdentifyText";
            this.tbFaceIdentifyText.Size = new System.Drawing.Size(649, 27);
            this.tbFaceIdentifyText.TabIndex = 38;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 306);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(88, 20);
            this.label15.TabIndex = 37;
            this.label15.Text = "识别中提示:";
            // 
            // tbMustHaveFaceText
            // 
            this.tbMustHaveFaceText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMustHaveFaceText.Location = new System.Drawing.Point(119, 268);
            this.tbMustHaveFaceText.Name = "tbMustHaveFaceText";
            this.tbMustHaveFaceText.Size = new System.Drawing.Size(649, 27);
            this.tbMustHaveFaceText.TabIndex = 38;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(34, 271);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 20);
            this.label14.TabIndex = 37;
            this.label14.Text = "露脸提示:";
            // 
            // tbSuccessfulWaitInterval
            // 
            this.tbSuccessfulWaitInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSuccessfulWaitInterval.DecimalPlaces = 1;
            this.tbSuccessfulWaitInterval.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.tbSuccessfulWaitInterval.Location = new System.Drawing.Point(634, 97);
            this.tbSuccessfulWaitInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tbSuccessfulWaitInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbSuccessfulWaitInterval.Name = "tbSuccessfulWaitInterval";
            this.tbSuccessfulWaitInterval.Size = new System.Drawing.Size(50, 27);
            this.tbSuccessfulWaitInterval.TabIndex = 36;
            this.tbSuccessfulWaitInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tbAutoBackIntervalSeconds
            // 
            this.tbAutoBackIntervalSeconds.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAutoBackIntervalSeconds.Location = new System.Drawing.Point(119, 97);
            this.tbAutoBackIntervalSeconds.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tbAutoBackIntervalSeconds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbAutoBackIntervalSeconds.Name = "tbAutoBackIntervalSeconds";
            this.tbAutoBackIntervalSeconds.Size = new System.Drawing.Size(50, 27);
            this.tbAutoBackIntervalSeconds.TabIndex = 36;
            this.tbAutoBackIntervalSeconds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnSignInSuccessForeColor
            // 
            this.btnSignInSuccessForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInSuccessForeColor.Location = new System.Drawing.Point(857, 29);
            this.btnSignInSuccessForeColor.Name = "btnSignInSuccessForeColor";
            this.btnSignInSuccessForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnSignInSuccessForeColor.TabIndex = 35;
            this.btnSignInSuccessForeColor.UseVisualStyleBackColor = true;
            this.btnSignInSuccessForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnSignInMobileRepeatForeColor
            // 
            this.btnSignInMobileRepeatForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInMobileRepeatForeColor.Location = new System.Drawing.Point(857, 233);
            this.btnSignInMobileRepeatForeColor.Name = "btnSignInMobileRepeatForeColor";
            this.btnSignInMobileRepeatForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnSignInMobileRepeatForeColor.TabIndex = 34;
            this.btnSignInMobileRepeatForeColor.UseVisualStyleBackColor = true;
            this.btnSignInMobileRepeatForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label19.Location = new System.Drawing.Point(19, 236);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 20);
            this.label19.TabIndex = 32;
            this.label19.Text = "手机号重复:";
            // 
            // tbSignInMobileRepeat
            // 
            this.tbSignInMobileRepeat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSignInMobileRepeat.Location = new System.Drawing.Point(119, 233);
            this.tbSignInMobileRepeat.Name = "tbSignInMobileRepeat";
            this.tbSignInMobileRepeat.Size = new System.Drawing.Size(732, 27);
            this.tbSignInMobileRepeat.TabIndex = 31;
            // 
            // btnSignInNotAllowForeColor
            // 
            this.btnSignInNotAllowForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInNotAllowForeColor.Location = new System.Drawing.Point(857, 200);
            this.btnSignInNotAllowForeColor.Name = "btnSignInNotAllowForeColor";
            this.btnSignInNotAllowForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnSignInNotAllowForeColor.TabIndex = 30;
            this.btnSignInNotAllowForeColor.UseVisualStyleBackColor = true;
            this.btnSignInNotAllowForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label17.Location = new System.Drawing.Point(19, 203);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(88, 20);
            this.label17.TabIndex = 28;
            this.label17.Text = "不在名单内:";
            // 
            // tbSignInNotAllow
            // 
            this.tbSignInNotAllow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSignInNotAllow.Location = new System.Drawing.Point(119, 200);
            this.tbSignInNotAllow.Name = "tbSignInNotAllow";
            this.tbSignInNotAllow.Size = new System.Drawing.Size(649, 27);
            this.tbSignInNotAllow.TabIndex = 27;
            // 
            // btnSignInErrorInputForeColor
            // 
            this.btnSignInErrorInputForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInErrorInputForeColor.Location = new System.Drawing.Point(857, 164);
            this.btnSignInErrorInputForeColor.Name = "btnSignInErrorInputForeColor";
            this.btnSignInErrorInputForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnSignInErrorInputForeColor.TabIndex = 26;
            this.btnSignInErrorInputForeColor.UseVisualStyleBackColor = true;
            this.btnSignInErrorInputForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label6.Location = new System.Drawing.Point(450, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(178, 20);
            this.label6.TabIndex = 22;
            this.label6.Text = "人脸识别屏签到成功延时:";
            // 
            // btnSignInNotFindForeColor
            // 
            this.btnSignInNotFindForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInNotFindForeColor.Location = new System.Drawing.Point(857, 131);
            this.btnSignInNotFindForeColor.Name = "btnSignInNotFindForeColor";
            this.btnSignInNotFindForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnSignInNotFindForeColor.TabIndex = 24;
            this.btnSignInNotFindForeColor.UseVisualStyleBackColor = true;
            this.btnSignInNotFindForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label13.Location = new System.Drawing.Point(19, 99);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 20);
            this.label13.TabIndex = 22;
            this.label13.Text = "签到屏延时:";
            // 
            // tbSignInSuccess
            // 
            this.tbSignInSuccess.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSignInSuccess.Location = new System.Drawing.Point(119, 26);
            this.tbSignInSuccess.Name = "tbSignInSuccess";
            this.tbSignInSuccess.Size = new System.Drawing.Size(649, 27);
            this.tbSignInSuccess.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label12.Location = new System.Drawing.Point(4, 167);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(103, 20);
            this.label12.TabIndex = 20;
            this.label12.Text = "输入格式不符:";
            // 
            // tbSignInErrorInput
            // 
            this.tbSignInErrorInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSignInErrorInput.Location = new System.Drawing.Point(119, 164);
            this.tbSignInErrorInput.Name = "tbSignInErrorInput";
            this.tbSignInErrorInput.Size = new System.Drawing.Size(732, 27);
            this.tbSignInErrorInput.TabIndex = 19;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label11.Location = new System.Drawing.Point(19, 133);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 20);
            this.label11.TabIndex = 18;
            this.label11.Text = "无匹配用户:";
            // 
            // tbSignInNotFind
            // 
            this.tbSignInNotFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSignInNotFind.Location = new System.Drawing.Point(119, 131);
            this.tbSignInNotFind.Name = "tbSignInNotFind";
            this.tbSignInNotFind.Size = new System.Drawing.Size(649, 27);
            this.tbSignInNotFind.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label10.Location = new System.Drawing.Point(4, 64);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(103, 20);
            this.label10.TabIndex = 16;
            this.label10.Text = "重复签到提示:";
            // 
            // btnSignInRepeatForeColor
            // 
            this.btnSignInRepeatForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSignInRepeatForeColor.Location = new System.Drawing.Point(857, 62);
            this.btnSignInRepeatForeColor.Name = "btnSignInRepeatForeColor";
            this.btnSignInRepeatForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnSignInRepeatForeColor.TabIndex = 9;
            this.btnSignInRepeatForeColor.UseVisualStyleBackColor = true;
            this.btnSignInRepeatForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // tbSignInRepeat
            // 
            this.tbSignInRepeat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSignInRepeat.Location = new System.Drawing.Point(119, 62);
            this.tbSignInRepeat.Name = "tbSignInRepeat";
            this.tbSignInRepeat.Size = new System.Drawing.Size(649, 27);
            this.tbSignInRepeat.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label5.Location = new System.Drawing.Point(690, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "秒后返回到欢迎界面";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label9.Location = new System.Drawing.Point(46, 670);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, 20);
            this.label9.TabIndex = 18;
            this.label9.Text = "通信模式:";
            this.label9.Visible = false;
            // 
            // rbSynch
            // 
            this.rbSynch.AutoSize = true;
            this.rbSynch.Checked = true;
            this.rbSynch.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.rbSynch.Location = new System.Drawing.Point(131, 668);
            this.rbSynch.Name = "rbSynch";
            this.rbSynch.Size = new System.Drawing.Size(87, 24);
            this.rbSynch.TabIndex = 19;
            this.rbSynch.TabStop = true;
            this.rbSynch.Text = "同步模式";
            this.rbSynch.UseVisualStyleBackColor = true;
            this.rbSynch.Visible = false;
            // 
            // rbAsynch
            // 
            this.rbAsynch.AutoSize = true;
            this.rbAsynch.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.rbAsynch.Location = new System.Drawing.Point(236, 668);
            this.rbAsynch.Name = "rbAsynch";
            this.rbAsynch.Size = new System.Drawing.Size(87, 24);
            this.rbAsynch.TabIndex = 20;
            this.rbAsynch.TabStop = true;
            this.rbAsynch.Text = "异步模式";
            this.rbAsynch.UseVisualStyleBackColor = true;
            this.rbAsynch.Visible = false;
            // 
            // tbFaceSignInSuccessWaitMessage
            // 
            this.tbFaceSignInSuccessWaitMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFaceSignInSuccessWaitMessage.Location = new System.Drawing.Point(158, 376);
            this.tbFaceSignInSuccessWaitMessage.Name = "tbFaceSignInSuccessWaitMessage";
            this.tbFaceSignInSuccessWaitMessage.Size = new System.Drawing.Size(729, 27);
            this.tbFaceSignInSuccessWaitMessage.TabIndex = 55;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 378);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(148, 20);
            this.label16.TabIndex = 54;
            this.label16.Text = "人脸识别屏等待提示:";
            // 
            // FrmScreenSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(945, 712);
            this.ControlBox = false;
            this.Controls.Add(this.rbAsynch);
            this.Controls.Add(this.rbSynch);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBoxSignInStatus);
            this.Controls.Add(this.groupBoxScanCode);
            this.Controls.Add(this.groupBoxHandSignIn);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmScreenSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "屏幕参数配置";
            this.groupBoxHandSignIn.ResumeLayout(false);
            this.groupBoxHandSignIn.PerformLayout();
            this.groupBoxScanCode.ResumeLayout(false);
            this.groupBoxScanCode.PerformLayout();
            this.groupBoxSignInStatus.ResumeLayout(false);
            this.groupBoxSignInStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxErrorCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSuccessfulWaitInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAutoBackIntervalSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBoxHandSignIn;
        private System.Windows.Forms.TextBox tbKbSignInTitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox tbKbSignInNotice;
        private System.Windows.Forms.GroupBox groupBoxScanCode;
        private System.Windows.Forms.CheckBox cbEnableScanSignIn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbScanSignInTitle;
        private System.Windows.Forms.RichTextBox tbScanSignInNotice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBoxSignInStatus;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbSignInErrorInput;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbSignInNotFind;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSignInRepeatForeColor;
        private System.Windows.Forms.TextBox tbSignInRepeat;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbSignInSuccess;
        private System.Windows.Forms.Button btnSignInNotAllowForeColor;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbSignInNotAllow;
        private System.Windows.Forms.Button btnSignInErrorInputForeColor;
        private System.Windows.Forms.Button btnSignInNotFindForeColor;
        private System.Windows.Forms.Button btnSignInMobileRepeatForeColor;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbSignInMobileRepeat;
        private System.Windows.Forms.Button btnSignInSuccessForeColor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton rbSynch;
        private System.Windows.Forms.RadioButton rbAsynch;
        private System.Windows.Forms.NumericUpDown tbAutoBackIntervalSeconds;
        private System.Windows.Forms.Button btnKbTitleForeColor;
        private System.Windows.Forms.Button btnKbNoteForeColor;
        private System.Windows.Forms.Button btnScanCodeTitleForeColor;
        private System.Windows.Forms.Button btnScanCodeNoteForeColor;
        private System.Windows.Forms.CheckBox cbEnableKeyboardSignIn;
        private System.Windows.Forms.NumericUpDown tbSuccessfulWaitInterval;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbMustHaveFaceText;
        private System.Windows.Forms.TextBox tbFaceIdentifyText;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnMustHaveFaceForeColor;
        private System.Windows.Forms.Button btnMustHaveFaceFont;
        private System.Windows.Forms.Button btnFaceIdentifyForeColor;
        private System.Windows.Forms.Button btnFaceIdentifyFont;
        private System.Windows.Forms.Button btnSignInNotAllowFont;
        private System.Windows.Forms.Button btnSignInNotFindFont;
        private System.Windows.Forms.Button btnSignInRepeatFont;
        private System.Windows.Forms.Button btnSignInSuccessFont;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbMaxErrorCountText;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown nudMaxErrorCount;
        private System.Windows.Forms.TextBox tbFaceSignInSuccessWaitMessage;
        private System.Windows.Forms.Label label16;
    }
}
