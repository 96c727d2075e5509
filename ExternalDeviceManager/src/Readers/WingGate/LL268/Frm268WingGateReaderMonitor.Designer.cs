namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    partial class Frm268WingGateReaderMonitor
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
            this.btnStartMonitor = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ntbControllerPort = new System.Windows.Forms.NumericUpDown();
            this.btnStopMonitor = new System.Windows.Forms.Button();
            this.clbControllers = new System.Windows.Forms.CheckedListBox();
            this.rtbLog = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSdkVersion = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbInDoorRelayIndex = new System.Windows.Forms.ComboBox();
            this.cbOutDoorRelayIndex = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxDoor = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ntbOpenMillSeconds = new System.Windows.Forms.NumericUpDown();
            this.groupBoxReader = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbOutDoorReaderRelayIndex = new System.Windows.Forms.ComboBox();
            this.cbInDoorReaderRelayIndex = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ntbControllerPort)).BeginInit();
            this.groupBoxDoor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbOpenMillSeconds)).BeginInit();
            this.groupBoxReader.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartMonitor
            // 
            this.btnStartMonitor.Location = new System.Drawing.Point(221, 21);
            this.btnStartMonitor.Name = "btnStartMonitor";
            this.btnStartMonitor.Size = new System.Drawing.Size(85, 23);
            this.btnStartMonitor.TabIndex = 0;
            this.btnStartMonitor.Text = SignIn.Framework.Resource.SR.GetResource("启动监视器");
            this.btnStartMonitor.AccessibleName = "启动监视器";
            this.btnStartMonitor.UseVisualStyleBackColor = true;
            this.btnStartMonitor.Click += new System.EventHandler(this.btnStartMonitor_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = SignIn.Framework.Resource.SR.GetResource("控制器端口：");
            this.label1.AccessibleName = "控制器端口：";
            // 
            // ntbControllerPort
            // 
            this.ntbControllerPort.Location = new System.Drawing.Point(128, 21);
            this.ntbControllerPort.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
            this.ntbControllerPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ntbControllerPort.Name = "ntbControllerPort";
            this.ntbControllerPort.Size = new System.Drawing.Size(72, 21);
            this.ntbControllerPort.TabIndex = 2;
            this.ntbControllerPort.Value = new decimal(new int[] { 1766, 0, 0, 0 });
            // 
            // btnStopMonitor
            // 
            this.btnStopMonitor.Enabled = false;
            this.btnStopMonitor.Location = new System.Drawing.Point(323, 21);
            this.btnStopMonitor.Name = "btnStopMonitor";
            this.btnStopMonitor.Size = new System.Drawing.Size(85, 23);
            this.btnStopMonitor.TabIndex = 3;
            this.btnStopMonitor.Text = SignIn.Framework.Resource.SR.GetResource("停止监视器");
            this.btnStopMonitor.AccessibleName = "停止监视器";
            this.btnStopMonitor.UseVisualStyleBackColor = true;
            this.btnStopMonitor.Click += new System.EventHandler(this.btnStopMonitor_Click);
            // 
            // clbControllers
            // 
            this.clbControllers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.clbControllers.FormattingEnabled = true;
            this.clbControllers.Location = new System.Drawing.Point(12, 81);
            this.clbControllers.Name = "clbControllers";
            this.clbControllers.Size = new System.Drawing.Size(243, 468);
            this.clbControllers.TabIndex = 4;
            // 
            // rtbLog
            // 
            this.rtbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbLog.Location = new System.Drawing.Point(273, 238);
            this.rtbLog.Name = "rtbLog";
            this.rtbLog.Size = new System.Drawing.Size(499, 311);
            this.rtbLog.TabIndex = 5;
            this.rtbLog.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = SignIn.Framework.Resource.SR.GetResource("已连接控制器");
            this.label2.AccessibleName = "已连接控制器";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(271, 223);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = SignIn.Framework.Resource.SR.GetResource("日志");
            this.label3.AccessibleName = "日志";
            // 
            // lblSdkVersion
            // 
            this.lblSdkVersion.AutoSize = true;
            this.lblSdkVersion.Location = new System.Drawing.Point(432, 26);
            this.lblSdkVersion.Name = "lblSdkVersion";
            this.lblSdkVersion.Size = new System.Drawing.Size(0, 12);
            this.lblSdkVersion.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = SignIn.Framework.Resource.SR.GetResource("进门继电器编号：");
            this.label4.AccessibleName = "进门继电器编号：";
            // 
            // cbInDoorRelayIndex
            // 
            this.cbInDoorRelayIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInDoorRelayIndex.FormattingEnabled = true;
            this.cbInDoorRelayIndex.Items.AddRange(new object[] { "0", "1", "2", "3" });
            this.cbInDoorRelayIndex.Location = new System.Drawing.Point(123, 26);
            this.cbInDoorRelayIndex.Name = "cbInDoorRelayIndex";
            this.cbInDoorRelayIndex.Size = new System.Drawing.Size(56, 20);
            this.cbInDoorRelayIndex.TabIndex = 10;
            // 
            // cbOutDoorRelayIndex
            // 
            this.cbOutDoorRelayIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutDoorRelayIndex.FormattingEnabled = true;
            this.cbOutDoorRelayIndex.Items.AddRange(new object[] { "0", "1", "2", "3" });
            this.cbOutDoorRelayIndex.Location = new System.Drawing.Point(123, 56);
            this.cbOutDoorRelayIndex.Name = "cbOutDoorRelayIndex";
            this.cbOutDoorRelayIndex.Size = new System.Drawing.Size(56, 20);
            this.cbOutDoorRelayIndex.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = SignIn.Framework.Resource.SR.GetResource("出门继电器编号：");
            this.label5.AccessibleName = "出门继电器编号：";
            // 
            // groupBoxDoor
            // 
            this.groupBoxDoor.Controls.Add(this.label8);
            this.groupBoxDoor.Controls.Add(this.ntbOpenMillSeconds);
            this.groupBoxDoor.Controls.Add(this.label4);
            this.groupBoxDoor.Controls.Add(this.cbOutDoorRelayIndex);
            this.groupBoxDoor.Controls.Add(this.cbInDoorRelayIndex);
            this.groupBoxDoor.Controls.Add(this.label5);
            this.groupBoxDoor.Location = new System.Drawing.Point(273, 62);
            this.groupBoxDoor.Name = "groupBoxDoor";
            this.groupBoxDoor.Size = new System.Drawing.Size(195, 140);
            this.groupBoxDoor.TabIndex = 13;
            this.groupBoxDoor.TabStop = false;
            this.groupBoxDoor.Text = SignIn.Framework.Resource.SR.GetResource("进出门设置");
            this.groupBoxDoor.AccessibleName = "进出门设置";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(22, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(137, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = SignIn.Framework.Resource.SR.GetResource("开门时间(单位10毫秒)：");
            this.label8.AccessibleName = "开门时间(单位10毫秒)：";
            // 
            // ntbOpenMillSeconds
            // 
            this.ntbOpenMillSeconds.Location = new System.Drawing.Point(24, 103);
            this.ntbOpenMillSeconds.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.ntbOpenMillSeconds.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.ntbOpenMillSeconds.Name = "ntbOpenMillSeconds";
            this.ntbOpenMillSeconds.Size = new System.Drawing.Size(155, 21);
            this.ntbOpenMillSeconds.TabIndex = 13;
            this.ntbOpenMillSeconds.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // groupBoxReader
            // 
            this.groupBoxReader.Controls.Add(this.label6);
            this.groupBoxReader.Controls.Add(this.cbOutDoorReaderRelayIndex);
            this.groupBoxReader.Controls.Add(this.cbInDoorReaderRelayIndex);
            this.groupBoxReader.Controls.Add(this.label7);
            this.groupBoxReader.Location = new System.Drawing.Point(530, 62);
            this.groupBoxReader.Name = "groupBoxReader";
            this.groupBoxReader.Size = new System.Drawing.Size(195, 140);
            this.groupBoxReader.TabIndex = 14;
            this.groupBoxReader.TabStop = false;
            this.groupBoxReader.Text = SignIn.Framework.Resource.SR.GetResource("读卡器头设置");
            this.groupBoxReader.AccessibleName = "读卡器头设置";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = SignIn.Framework.Resource.SR.GetResource("进门读卡头编号：");
            this.label6.AccessibleName = "进门读卡头编号：";
            // 
            // cbOutDoorReaderRelayIndex
            // 
            this.cbOutDoorReaderRelayIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutDoorReaderRelayIndex.FormattingEnabled = true;
            this.cbOutDoorReaderRelayIndex.Items.AddRange(new object[] { "0", "1", "2", "3" });
            this.cbOutDoorReaderRelayIndex.Location = new System.Drawing.Point(123, 68);
            this.cbOutDoorReaderRelayIndex.Name = "cbOutDoorReaderRelayIndex";
            this.cbOutDoorReaderRelayIndex.Size = new System.Drawing.Size(56, 20);
            this.cbOutDoorReaderRelayIndex.TabIndex = 12;
            // 
            // cbInDoorReaderRelayIndex
            // 
            this.cbInDoorReaderRelayIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInDoorReaderRelayIndex.FormattingEnabled = true;
            this.cbInDoorReaderRelayIndex.Items.AddRange(new object[] { "0", "1", "2", "3" });
            this.cbInDoorReaderRelayIndex.Location = new System.Drawing.Point(123, 31);
            this.cbInDoorReaderRelayIndex.Name = "cbInDoorReaderRelayIndex";
            this.cbInDoorReaderRelayIndex.Size = new System.Drawing.Size(56, 20);
            this.cbInDoorReaderRelayIndex.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = SignIn.Framework.Resource.SR.GetResource("出门读卡头编号：");
            this.label7.AccessibleName = "出门读卡头编号：";
            // 
            // Frm268WingGateReaderMonitor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.groupBoxReader);
            this.Controls.Add(this.groupBoxDoor);
            this.Controls.Add(this.lblSdkVersion);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rtbLog);
            this.Controls.Add(this.clbControllers);
            this.Controls.Add(this.btnStopMonitor);
            this.Controls.Add(this.ntbControllerPort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnStartMonitor);
            this.Name = "Frm268WingGateReaderMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = SignIn.Framework.Resource.SR.GetResource("LL268翼门控制监视器");
            this.AccessibleName = "LL268翼门控制监视器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm268WingGateReaderMonitor_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ntbControllerPort)).EndInit();
            this.groupBoxDoor.ResumeLayout(false);
            this.groupBoxDoor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntbOpenMillSeconds)).EndInit();
            this.groupBoxReader.ResumeLayout(false);
            this.groupBoxReader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnStartMonitor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown ntbControllerPort;
        private System.Windows.Forms.Button btnStopMonitor;
        private System.Windows.Forms.CheckedListBox clbControllers;
        private System.Windows.Forms.RichTextBox rtbLog;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSdkVersion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbInDoorRelayIndex;
        private System.Windows.Forms.ComboBox cbOutDoorRelayIndex;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBoxDoor;
        private System.Windows.Forms.GroupBox groupBoxReader;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbOutDoorReaderRelayIndex;
        private System.Windows.Forms.ComboBox cbInDoorReaderRelayIndex;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown ntbOpenMillSeconds;
        private System.Windows.Forms.Label label8;
    }
}
