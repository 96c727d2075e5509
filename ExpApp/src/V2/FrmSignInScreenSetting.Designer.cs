namespace ExpApp.V2
{
    partial class FrmSignInScreenSetting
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtYs = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnKbNoteForeColor = new System.Windows.Forms.Button();
            this.btnKbTitleForeColor = new System.Windows.Forms.Button();
            this.txtSdtitle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSdcont = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.ckbWx = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtWxtitle = new System.Windows.Forms.TextBox();
            this.txtWxcont = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnScanQrNoteForeColor = new System.Windows.Forms.Button();
            this.btnScanQrTitleForeColor = new System.Windows.Forms.Button();
            this.ckbSm = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSmtitle = new System.Windows.Forms.TextBox();
            this.txtSmcont = new System.Windows.Forms.RichTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSuccessColor = new System.Windows.Forms.Button();
            this.btnRepeatColor = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txtRepeat = new System.Windows.Forms.TextBox();
            this.btnOutsideColor = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.txtOutside = new System.Windows.Forms.TextBox();
            this.btnErrorInputColor = new System.Windows.Forms.Button();
            this.btnNoUserColor = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSuccess = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtErrorInput = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNoUser = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnCfColor = new System.Windows.Forms.Button();
            this.txtCf = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.rbSynch = new System.Windows.Forms.RadioButton();
            this.rbAsynch = new System.Windows.Forms.RadioButton();
            this.cbKbSignIn = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.button1.Location = new System.Drawing.Point(619, 547);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(179, 38);
            this.button1.TabIndex = 3;
            this.button1.Text = "保 存";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.button2.Location = new System.Drawing.Point(832, 547);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(73, 38);
            this.button2.TabIndex = 4;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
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
            // txtYs
            // 
            this.txtYs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtYs.Location = new System.Drawing.Point(119, 95);
            this.txtYs.Name = "txtYs";
            this.txtYs.Size = new System.Drawing.Size(30, 27);
            this.txtYs.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label2.Location = new System.Drawing.Point(149, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 20);
            this.label2.TabIndex = 7;
            this.label2.Text = "秒后返回到欢迎屏";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label3.Location = new System.Drawing.Point(34, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "签到须知:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbKbSignIn);
            this.groupBox1.Controls.Add(this.btnKbNoteForeColor);
            this.groupBox1.Controls.Add(this.btnKbTitleForeColor);
            this.groupBox1.Controls.Add(this.txtSdtitle);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtSdcont);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBox1.Location = new System.Drawing.Point(12, 308);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(449, 220);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "手动签到";
            // 
            // btnKbNoteForeColor
            // 
            this.btnKbNoteForeColor.BackColor = System.Drawing.Color.White;
            this.btnKbNoteForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnKbNoteForeColor.Location = new System.Drawing.Point(393, 121);
            this.btnKbNoteForeColor.Name = "btnKbNoteForeColor";
            this.btnKbNoteForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnKbNoteForeColor.TabIndex = 26;
            this.btnKbNoteForeColor.UseVisualStyleBackColor = false;
            this.btnKbNoteForeColor.Click += new System.EventHandler(this.btnCfColor_Click);
            // 
            // btnKbTitleForeColor
            // 
            this.btnKbTitleForeColor.BackColor = System.Drawing.Color.White;
            this.btnKbTitleForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnKbTitleForeColor.Location = new System.Drawing.Point(393, 79);
            this.btnKbTitleForeColor.Name = "btnKbTitleForeColor";
            this.btnKbTitleForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnKbTitleForeColor.TabIndex = 25;
            this.btnKbTitleForeColor.UseVisualStyleBackColor = false;
            this.btnKbTitleForeColor.Click += new System.EventHandler(this.btnCfColor_Click);
            // 
            // txtSdtitle
            // 
            this.txtSdtitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSdtitle.Location = new System.Drawing.Point(119, 78);
            this.txtSdtitle.Name = "txtSdtitle";
            this.txtSdtitle.Size = new System.Drawing.Size(268, 27);
            this.txtSdtitle.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label4.Location = new System.Drawing.Point(49, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 20);
            this.label4.TabIndex = 10;
            this.label4.Text = "提示语:";
            // 
            // txtSdcont
            // 
            this.txtSdcont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSdcont.Location = new System.Drawing.Point(119, 120);
            this.txtSdcont.Name = "txtSdcont";
            this.txtSdcont.Size = new System.Drawing.Size(268, 68);
            this.txtSdcont.TabIndex = 9;
            this.txtSdcont.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button6);
            this.groupBox2.Controls.Add(this.button5);
            this.groupBox2.Controls.Add(this.ckbWx);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtWxtitle);
            this.groupBox2.Controls.Add(this.txtWxcont);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBox2.Location = new System.Drawing.Point(477, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(449, 240);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "微信签到";
            // 
            // button6
            // 
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.Location = new System.Drawing.Point(393, 111);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 23);
            this.button6.TabIndex = 27;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.Location = new System.Drawing.Point(393, 69);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 26;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // ckbWx
            // 
            this.ckbWx.AutoSize = true;
            this.ckbWx.Location = new System.Drawing.Point(119, 26);
            this.ckbWx.Name = "ckbWx";
            this.ckbWx.Size = new System.Drawing.Size(118, 24);
            this.ckbWx.TabIndex = 14;
            this.ckbWx.Text = "启用微信签到";
            this.ckbWx.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label5.Location = new System.Drawing.Point(49, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 20);
            this.label5.TabIndex = 11;
            this.label5.Text = "提示语:";
            // 
            // txtWxtitle
            // 
            this.txtWxtitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWxtitle.Location = new System.Drawing.Point(119, 69);
            this.txtWxtitle.Name = "txtWxtitle";
            this.txtWxtitle.Size = new System.Drawing.Size(268, 27);
            this.txtWxtitle.TabIndex = 10;
            // 
            // txtWxcont
            // 
            this.txtWxcont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWxcont.Location = new System.Drawing.Point(119, 111);
            this.txtWxcont.Name = "txtWxcont";
            this.txtWxcont.Size = new System.Drawing.Size(268, 107);
            this.txtWxcont.TabIndex = 9;
            this.txtWxcont.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label6.Location = new System.Drawing.Point(34, 111);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 20);
            this.label6.TabIndex = 8;
            this.label6.Text = "签到须知:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnScanQrNoteForeColor);
            this.groupBox3.Controls.Add(this.btnScanQrTitleForeColor);
            this.groupBox3.Controls.Add(this.ckbSm);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtSmtitle);
            this.groupBox3.Controls.Add(this.txtSmcont);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBox3.Location = new System.Drawing.Point(477, 288);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(449, 237);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "扫码签到";
            // 
            // btnScanQrNoteForeColor
            // 
            this.btnScanQrNoteForeColor.BackColor = System.Drawing.Color.White;
            this.btnScanQrNoteForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScanQrNoteForeColor.Location = new System.Drawing.Point(393, 111);
            this.btnScanQrNoteForeColor.Name = "btnScanQrNoteForeColor";
            this.btnScanQrNoteForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnScanQrNoteForeColor.TabIndex = 27;
            this.btnScanQrNoteForeColor.UseVisualStyleBackColor = false;
            this.btnScanQrNoteForeColor.Click += new System.EventHandler(this.btnCfColor_Click);
            // 
            // btnScanQrTitleForeColor
            // 
            this.btnScanQrTitleForeColor.BackColor = System.Drawing.Color.White;
            this.btnScanQrTitleForeColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnScanQrTitleForeColor.Location = new System.Drawing.Point(393, 69);
            this.btnScanQrTitleForeColor.Name = "btnScanQrTitleForeColor";
            this.btnScanQrTitleForeColor.Size = new System.Drawing.Size(30, 23);
            this.btnScanQrTitleForeColor.TabIndex = 26;
            this.btnScanQrTitleForeColor.UseVisualStyleBackColor = false;
            this.btnScanQrTitleForeColor.Click += new System.EventHandler(this.btnCfColor_Click);
            // 
            // ckbSm
            // 
            this.ckbSm.AutoSize = true;
            this.ckbSm.Location = new System.Drawing.Point(119, 26);
            this.ckbSm.Name = "ckbSm";
            this.ckbSm.Size = new System.Drawing.Size(118, 24);
            this.ckbSm.TabIndex = 14;
            this.ckbSm.Text = "启用扫码签到";
            this.ckbSm.UseVisualStyleBackColor = true;
            this.ckbSm.CheckedChanged += new System.EventHandler(this.ckbSm_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label7.Location = new System.Drawing.Point(49, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 20);
            this.label7.TabIndex = 11;
            this.label7.Text = "提示语:";
            // 
            // txtSmtitle
            // 
            this.txtSmtitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSmtitle.Location = new System.Drawing.Point(119, 69);
            this.txtSmtitle.Name = "txtSmtitle";
            this.txtSmtitle.Size = new System.Drawing.Size(268, 27);
            this.txtSmtitle.TabIndex = 10;
            // 
            // txtSmcont
            // 
            this.txtSmcont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSmcont.Location = new System.Drawing.Point(119, 111);
            this.txtSmcont.Name = "txtSmcont";
            this.txtSmcont.Size = new System.Drawing.Size(268, 111);
            this.txtSmcont.TabIndex = 9;
            this.txtSmcont.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label8.Location = new System.Drawing.Point(34, 111);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 20);
            this.label8.TabIndex = 8;
            this.label8.Text = "签到须知:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnSuccessColor);
            this.groupBox4.Controls.Add(this.btnRepeatColor);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.txtRepeat);
            this.groupBox4.Controls.Add(this.btnOutsideColor);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.txtOutside);
            this.groupBox4.Controls.Add(this.btnErrorInputColor);
            this.groupBox4.Controls.Add(this.btnNoUserColor);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtSuccess);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.txtErrorInput);
            this.groupBox4.Controls.Add(this.txtYs);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.txtNoUser);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.btnCfColor);
            this.groupBox4.Controls.Add(this.txtCf);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.groupBox4.Location = new System.Drawing.Point(12, 20);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(449, 275);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "签到状态设置";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // btnSuccessColor
            // 
            this.btnSuccessColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSuccessColor.Location = new System.Drawing.Point(393, 29);
            this.btnSuccessColor.Name = "btnSuccessColor";
            this.btnSuccessColor.Size = new System.Drawing.Size(30, 23);
            this.btnSuccessColor.TabIndex = 35;
            this.btnSuccessColor.UseVisualStyleBackColor = true;
            this.btnSuccessColor.Click += new System.EventHandler(this.btnCfColor_Click);
            // 
            // btnRepeatColor
            // 
            this.btnRepeatColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRepeatColor.Location = new System.Drawing.Point(393, 233);
            this.btnRepeatColor.Name = "btnRepeatColor";
            this.btnRepeatColor.Size = new System.Drawing.Size(30, 23);
            this.btnRepeatColor.TabIndex = 34;
            this.btnRepeatColor.UseVisualStyleBackColor = true;
            this.btnRepeatColor.Click += new System.EventHandler(this.btnCfColor_Click);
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
            // txtRepeat
            // 
            this.txtRepeat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRepeat.Location = new System.Drawing.Point(119, 233);
            this.txtRepeat.Name = "txtRepeat";
            this.txtRepeat.Size = new System.Drawing.Size(268, 27);
            this.txtRepeat.TabIndex = 31;
            // 
            // btnOutsideColor
            // 
            this.btnOutsideColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOutsideColor.Location = new System.Drawing.Point(393, 200);
            this.btnOutsideColor.Name = "btnOutsideColor";
            this.btnOutsideColor.Size = new System.Drawing.Size(30, 23);
            this.btnOutsideColor.TabIndex = 30;
            this.btnOutsideColor.UseVisualStyleBackColor = true;
            this.btnOutsideColor.Click += new System.EventHandler(this.btnCfColor_Click);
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
            // txtOutside
            // 
            this.txtOutside.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOutside.Location = new System.Drawing.Point(119, 200);
            this.txtOutside.Name = "txtOutside";
            this.txtOutside.Size = new System.Drawing.Size(268, 27);
            this.txtOutside.TabIndex = 27;
            // 
            // btnErrorInputColor
            // 
            this.btnErrorInputColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnErrorInputColor.Location = new System.Drawing.Point(393, 164);
            this.btnErrorInputColor.Name = "btnErrorInputColor";
            this.btnErrorInputColor.Size = new System.Drawing.Size(30, 23);
            this.btnErrorInputColor.TabIndex = 26;
            this.btnErrorInputColor.UseVisualStyleBackColor = true;
            this.btnErrorInputColor.Click += new System.EventHandler(this.btnCfColor_Click);
            // 
            // btnNoUserColor
            // 
            this.btnNoUserColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNoUserColor.Location = new System.Drawing.Point(393, 131);
            this.btnNoUserColor.Name = "btnNoUserColor";
            this.btnNoUserColor.Size = new System.Drawing.Size(30, 23);
            this.btnNoUserColor.TabIndex = 24;
            this.btnNoUserColor.UseVisualStyleBackColor = true;
            this.btnNoUserColor.Click += new System.EventHandler(this.btnCfColor_Click);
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
            // txtSuccess
            // 
            this.txtSuccess.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSuccess.Location = new System.Drawing.Point(119, 26);
            this.txtSuccess.Name = "txtSuccess";
            this.txtSuccess.Size = new System.Drawing.Size(268, 27);
            this.txtSuccess.TabIndex = 21;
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
            // txtErrorInput
            // 
            this.txtErrorInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtErrorInput.Location = new System.Drawing.Point(119, 164);
            this.txtErrorInput.Name = "txtErrorInput";
            this.txtErrorInput.Size = new System.Drawing.Size(268, 27);
            this.txtErrorInput.TabIndex = 19;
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
            // txtNoUser
            // 
            this.txtNoUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoUser.Location = new System.Drawing.Point(119, 131);
            this.txtNoUser.Name = "txtNoUser";
            this.txtNoUser.Size = new System.Drawing.Size(268, 27);
            this.txtNoUser.TabIndex = 17;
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
            // btnCfColor
            // 
            this.btnCfColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCfColor.Location = new System.Drawing.Point(393, 62);
            this.btnCfColor.Name = "btnCfColor";
            this.btnCfColor.Size = new System.Drawing.Size(30, 23);
            this.btnCfColor.TabIndex = 9;
            this.btnCfColor.UseVisualStyleBackColor = true;
            this.btnCfColor.Click += new System.EventHandler(this.btnCfColor_Click);
            // 
            // txtCf
            // 
            this.txtCf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCf.Location = new System.Drawing.Point(119, 62);
            this.txtCf.Name = "txtCf";
            this.txtCf.Size = new System.Drawing.Size(268, 27);
            this.txtCf.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.label9.Location = new System.Drawing.Point(46, 556);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(73, 20);
            this.label9.TabIndex = 18;
            this.label9.Text = "通信模式:";
            this.label9.Visible = false;
            // 
            // rbSynch
            // 
            this.rbSynch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbSynch.AutoSize = true;
            this.rbSynch.Checked = true;
            this.rbSynch.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.rbSynch.Location = new System.Drawing.Point(131, 554);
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
            this.rbAsynch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbAsynch.AutoSize = true;
            this.rbAsynch.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.rbAsynch.Location = new System.Drawing.Point(236, 554);
            this.rbAsynch.Name = "rbAsynch";
            this.rbAsynch.Size = new System.Drawing.Size(87, 24);
            this.rbAsynch.TabIndex = 20;
            this.rbAsynch.TabStop = true;
            this.rbAsynch.Text = "异步模式";
            this.rbAsynch.UseVisualStyleBackColor = true;
            this.rbAsynch.Visible = false;
            // 
            // cbKbSignIn
            // 
            this.cbKbSignIn.AutoSize = true;
            this.cbKbSignIn.Location = new System.Drawing.Point(119, 30);
            this.cbKbSignIn.Name = "cbKbSignIn";
            this.cbKbSignIn.Size = new System.Drawing.Size(118, 24);
            this.cbKbSignIn.TabIndex = 27;
            this.cbKbSignIn.Text = "启用手动签到";
            this.cbKbSignIn.UseVisualStyleBackColor = true;
            // 
            // FrmSignInScreenSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(945, 597);
            this.ControlBox = false;
            this.Controls.Add(this.rbAsynch);
            this.Controls.Add(this.rbSynch);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSignInScreenSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "配置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtYs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtSdtitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox txtSdcont;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckbWx;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtWxtitle;
        private System.Windows.Forms.RichTextBox txtWxcont;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox ckbSm;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSmtitle;
        private System.Windows.Forms.RichTextBox txtSmcont;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtErrorInput;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtNoUser;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnCfColor;
        private System.Windows.Forms.TextBox txtCf;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtSuccess;
        private System.Windows.Forms.Button btnOutsideColor;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtOutside;
        private System.Windows.Forms.Button btnErrorInputColor;
        private System.Windows.Forms.Button btnNoUserColor;
        private System.Windows.Forms.Button btnRepeatColor;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtRepeat;
        private System.Windows.Forms.Button btnSuccessColor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton rbSynch;
        private System.Windows.Forms.RadioButton rbAsynch;
        private System.Windows.Forms.Button btnKbNoteForeColor;
        private System.Windows.Forms.Button btnKbTitleForeColor;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button btnScanQrNoteForeColor;
        private System.Windows.Forms.Button btnScanQrTitleForeColor;
        private System.Windows.Forms.CheckBox cbKbSignIn;
    }
}
