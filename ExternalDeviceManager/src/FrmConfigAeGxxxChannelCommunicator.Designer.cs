namespace ExternalDeviceManager
{
    partial class FrmConfigAeGxxxChannelCommunicator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbDeviceType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbCom = new System.Windows.Forms.GroupBox();
            this.cbFrame = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbComPorts = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbCommType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.gbIp = new System.Windows.Forms.GroupBox();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbIpAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbCheckDirectionIn = new System.Windows.Forms.CheckBox();
            this.cbCheckDirectionOut = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ntbActiveDuration = new System.Windows.Forms.NumericUpDown();
            this.ntbInactiveDuration = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbCheckDirectionNone = new System.Windows.Forms.CheckBox();
            this.gbCom.SuspendLayout();
            this.gbIp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbActiveDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbInactiveDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(307, 285);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = global::SignIn.Framework.Resource.SR.GetResource("确定");
            this.btnSave.AccessibleName = "确定";

            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(410, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = global::SignIn.Framework.Resource.SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbDeviceType
            // 
            this.cbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceType.FormattingEnabled = true;
            this.cbDeviceType.Location = new System.Drawing.Point(102, 16);
            this.cbDeviceType.Name = "cbDeviceType";
            this.cbDeviceType.Size = new System.Drawing.Size(50, 20);
            this.cbDeviceType.TabIndex = 13;
            this.cbDeviceType.SelectedIndexChanged += new System.EventHandler(this.cbDeviceType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 19);
            this.label3.Name = "label3";
            this.label3.Text = global::SignIn.Framework.Resource.SR.GetResource("设备类型：");
            this.label3.AccessibleName = "设备类型：";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 12;
            // 
            // gbCom
            // 
            this.gbCom.Controls.Add(this.cbFrame);
            this.gbCom.Controls.Add(this.label1);
            this.gbCom.Controls.Add(this.cbBaudRate);
            this.gbCom.Controls.Add(this.label2);
            this.gbCom.Controls.Add(this.cbComPorts);
            this.gbCom.Controls.Add(this.label6);
            this.gbCom.Location = new System.Drawing.Point(42, 50);
            this.gbCom.Name = "gbCom";
            this.gbCom.Size = new System.Drawing.Size(235, 172);
            this.gbCom.TabIndex = 24;
            this.gbCom.TabStop = false;
            this.gbCom.Text = global::SignIn.Framework.Resource.SR.GetResource("串口通信参数");
            this.gbCom.AccessibleName = "串口通信参数";
            // 
            // cbFrame
            // 
            this.cbFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrame.FormattingEnabled = true;
            this.cbFrame.Items.AddRange(new object[] {
            "8N1",
            "8O1",
            "8E1"});
            this.cbFrame.Location = new System.Drawing.Point(86, 112);
            this.cbFrame.Name = "cbFrame";
            this.cbFrame.Size = new System.Drawing.Size(121, 20);
            this.cbFrame.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 115);
            this.label1.Name = "label1";
            this.label1.Text = global::SignIn.Framework.Resource.SR.GetResource("帧结构：");
            this.label1.AccessibleName = "帧结构：";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 28;
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Items.AddRange(new object[] {
            "110",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "7200",
            "9600",
            "14400",
            "19200",
            "38400",
            "56000",
            "57600",
            "115200",
            "128000",
            "256000"});
            this.cbBaudRate.Location = new System.Drawing.Point(86, 73);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(121, 20);
            this.cbBaudRate.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 76);
            this.label2.Name = "label2";
            this.label2.Text = global::SignIn.Framework.Resource.SR.GetResource("波特率：");
            this.label2.AccessibleName = "波特率：";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 26;
            // 
            // cbComPorts
            // 
            this.cbComPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComPorts.FormattingEnabled = true;
            this.cbComPorts.Location = new System.Drawing.Point(86, 35);
            this.cbComPorts.Name = "cbComPorts";
            this.cbComPorts.Size = new System.Drawing.Size(121, 20);
            this.cbComPorts.TabIndex = 25;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 38);
            this.label6.Name = "label6";
            this.label6.Text = global::SignIn.Framework.Resource.SR.GetResource("串口：");
            this.label6.AccessibleName = "串口：";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 24;
            // 
            // cbCommType
            // 
            this.cbCommType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCommType.FormattingEnabled = true;
            this.cbCommType.Location = new System.Drawing.Point(231, 16);
            this.cbCommType.Name = "cbCommType";
            this.cbCommType.Size = new System.Drawing.Size(75, 20);
            this.cbCommType.TabIndex = 26;
            this.cbCommType.SelectedIndexChanged += new System.EventHandler(this.cbCommType_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(168, 19);
            this.label4.Name = "label4";
            this.label4.Text = global::SignIn.Framework.Resource.SR.GetResource("通信方式：");
            this.label4.AccessibleName = "通信方式：";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 25;
            // 
            // gbIp
            // 
            this.gbIp.Controls.Add(this.tbPort);
            this.gbIp.Controls.Add(this.label7);
            this.gbIp.Controls.Add(this.tbIpAddress);
            this.gbIp.Controls.Add(this.label5);
            this.gbIp.Location = new System.Drawing.Point(289, 50);
            this.gbIp.Name = "gbIp";
            this.gbIp.Size = new System.Drawing.Size(200, 102);
            this.gbIp.TabIndex = 27;
            this.gbIp.TabStop = false;
            this.gbIp.Text = global::SignIn.Framework.Resource.SR.GetResource("网络通信参数");
            this.gbIp.AccessibleName = "网络通信参数";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(44, 71);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(145, 21);
            this.tbPort.TabIndex = 3;
            this.tbPort.Text = "6012";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 75);
            this.label7.Name = "label7";
            this.label7.Text = "端口:";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 2;
            // 
            // tbIpAddress
            // 
            this.tbIpAddress.Location = new System.Drawing.Point(45, 34);
            this.tbIpAddress.Name = "tbIpAddress";
            this.tbIpAddress.Size = new System.Drawing.Size(145, 21);
            this.tbIpAddress.TabIndex = 1;
            this.tbIpAddress.Text = "192.168.0.222";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 38);
            this.label5.Name = "label5";
            this.label5.Text = "IP:";
            this.label5.Size = new System.Drawing.Size(23, 12);
            this.label5.TabIndex = 0;
            // 
            // cbCheckDirectionIn
            // 
            this.cbCheckDirectionIn.AutoSize = true;
            this.cbCheckDirectionIn.Checked = true;
            this.cbCheckDirectionIn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCheckDirectionIn.Location = new System.Drawing.Point(302, 162);
            this.cbCheckDirectionIn.Name = "cbCheckDirectionIn";
            this.cbCheckDirectionIn.Text = global::SignIn.Framework.Resource.SR.GetResource("检测到【进向】非法卡报警");
            this.cbCheckDirectionIn.AccessibleName = "检测到【进向】非法卡报警";

            this.cbCheckDirectionIn.Size = new System.Drawing.Size(168, 16);
            this.cbCheckDirectionIn.TabIndex = 28;
            this.cbCheckDirectionIn.UseVisualStyleBackColor = true;
            // 
            // cbCheckDirectionOut
            // 
            this.cbCheckDirectionOut.AutoSize = true;
            this.cbCheckDirectionOut.Checked = true;
            this.cbCheckDirectionOut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCheckDirectionOut.Location = new System.Drawing.Point(302, 184);
            this.cbCheckDirectionOut.Name = "cbCheckDirectionOut";
            this.cbCheckDirectionOut.Text = global::SignIn.Framework.Resource.SR.GetResource("检测到【出向】非法卡报警");
            this.cbCheckDirectionOut.AccessibleName = "检测到【出向】非法卡报警";

            this.cbCheckDirectionOut.Size = new System.Drawing.Size(168, 16);
            this.cbCheckDirectionOut.TabIndex = 29;
            this.cbCheckDirectionOut.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(40, 238);
            this.label8.Name = "label8";
            this.label8.Text = global::SignIn.Framework.Resource.SR.GetResource("报警持续时间(单位100毫秒)：");
            this.label8.AccessibleName = "报警持续时间(单位100毫秒)：";
            this.label8.Size = new System.Drawing.Size(167, 12);
            this.label8.TabIndex = 30;
            // 
            // ntbActiveDuration
            // 
            this.ntbActiveDuration.Location = new System.Drawing.Point(207, 236);
            this.ntbActiveDuration.Margin = new System.Windows.Forms.Padding(0);
            this.ntbActiveDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ntbActiveDuration.Name = "ntbActiveDuration";
            this.ntbActiveDuration.Size = new System.Drawing.Size(43, 21);
            this.ntbActiveDuration.TabIndex = 31;
            this.ntbActiveDuration.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // ntbInactiveDuration
            // 
            this.ntbInactiveDuration.Location = new System.Drawing.Point(439, 236);
            this.ntbInactiveDuration.Margin = new System.Windows.Forms.Padding(0);
            this.ntbInactiveDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ntbInactiveDuration.Name = "ntbInactiveDuration";
            this.ntbInactiveDuration.Size = new System.Drawing.Size(43, 21);
            this.ntbInactiveDuration.TabIndex = 33;
            this.ntbInactiveDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(272, 238);
            this.label9.Name = "label9";
            this.label9.Text = global::SignIn.Framework.Resource.SR.GetResource("报警间隔时间(单位100毫秒)：");
            this.label9.AccessibleName = "报警间隔时间(单位100毫秒)：";
            this.label9.Size = new System.Drawing.Size(167, 12);
            this.label9.TabIndex = 32;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(320, 19);
            this.label10.Name = "label10";
            this.label10.Text = global::SignIn.Framework.Resource.SR.GetResource("设备名称：");
            this.label10.AccessibleName = "设备名称：";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 34;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(381, 15);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(108, 21);
            this.tbName.TabIndex = 35;
            // 
            // cbCheckDirectionNone
            // 
            this.cbCheckDirectionNone.AutoSize = true;
            this.cbCheckDirectionNone.Checked = true;
            this.cbCheckDirectionNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCheckDirectionNone.Location = new System.Drawing.Point(302, 206);
            this.cbCheckDirectionNone.Name = "cbCheckDirectionNone";
            this.cbCheckDirectionNone.Text = global::SignIn.Framework.Resource.SR.GetResource("检测到【无方向】非法卡报警");
            this.cbCheckDirectionNone.AccessibleName = "检测到【无方向】非法卡报警";

            this.cbCheckDirectionNone.Size = new System.Drawing.Size(180, 16);
            this.cbCheckDirectionNone.TabIndex = 36;
            this.cbCheckDirectionNone.UseVisualStyleBackColor = true;
            // 
            // FrmConfigAeGxxxChannelCommunicator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(528, 323);
            this.ControlBox = false;
            this.Controls.Add(this.cbCheckDirectionNone);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.ntbInactiveDuration);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ntbActiveDuration);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbCheckDirectionOut);
            this.Controls.Add(this.cbCheckDirectionIn);
            this.Controls.Add(this.gbIp);
            this.Controls.Add(this.cbCommType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.gbCom);
            this.Controls.Add(this.cbDeviceType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Name = "FrmConfigAeGxxxChannelCommunicator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::SignIn.Framework.Resource.SR.GetResource("配置Gxxx系列无障碍通道设备通信参数");
            this.AccessibleName = "配置Gxxx系列无障碍通道设备通信参数";

            this.Load += new System.EventHandler(this.FrmConfigCarpetReader_Load);
            this.gbCom.ResumeLayout(false);
            this.gbCom.PerformLayout();
            this.gbIp.ResumeLayout(false);
            this.gbIp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbActiveDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntbInactiveDuration)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbDeviceType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbCom;
        private System.Windows.Forms.ComboBox cbFrame;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbComPorts;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbCommType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox gbIp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbIpAddress;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbCheckDirectionIn;
        private System.Windows.Forms.CheckBox cbCheckDirectionOut;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown ntbActiveDuration;
        private System.Windows.Forms.NumericUpDown ntbInactiveDuration;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.CheckBox cbCheckDirectionNone;

    }
}
