/*
 * Collects the settings for talking to a roller gate reader: a name, the reader's IP and port, and
 * a local IP picked from this workstation's addresses. Load fills the local IP list. Save then
 * checks the reader IP, the port and the local IP in that order, and stops at the first failure
 * with a message and focus on that field. The local port comes from NetworkHelper, not from the
 * form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager
{
    /// <summary>
    /// Modal dialog that fills its public properties only when Save passes every check. Callers
    /// should read them only after a DialogResult of OK.
    /// </summary>
    public class FrmConfigRollerGateReaderCommunicator : Form
    {
        private IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private GroupBox gbReaderIp;
        private Label label5;
        private TextBox tbReaderIp;
        private TextBox tbReaderPort;
        private Label label7;
        private Label label10;
        private TextBox tbName;
        private GroupBox gbLocalIp;
        private Label label2;
        private ComboBox cbLocalIp;

        public FrmConfigRollerGateReaderCommunicator()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Can be empty, since Save only trims the name box and never checks it.
        /// </summary>
        public string ReaderName { get; private set; }

        public string LocalIpAdress { get; private set; }

        public int LocalPort { get; private set; }

        public string ReaderIp { get; private set; }

        public int ReaderPort { get; private set; }

        private void FrmConfigRollerGateReaderCommunicator_Load(object sender, EventArgs e)
        {
            this.cbLocalIp.Items.Clear();
            // The list keeps the order of WorkStationInfo's addresses, so its first entry becomes
            // the default choice.
            foreach (string ip in WorkStationInfo.CurrentStationInfo.IpAddress)
                this.cbLocalIp.Items.Add(ip);
            // With no local addresses nothing gets selected, so Save stops at the local IP check.
            if (this.cbLocalIp.Items.Count > 0)
                this.cbLocalIp.SelectedIndex = 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only blank text is rejected here. The address format is not parsed.
            if (string.IsNullOrEmpty(this.tbReaderIp.Text) || this.tbReaderIp.Text.Trim() == "")
            {
                MessageBox.Show(this, SR.GetResource("请填写一个有效的设备IP地址！"), SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tbReaderIp.Focus();
            }
            else
            {
                // Only the success branch reads this. That branch runs only when every test was
                // false, so TryParse has run and result holds the parsed port.
                int result;
                // Any positive integer passes. On failure the box is reset to 8000 and selected,
                // so the user can accept it or type over it.
                if (string.IsNullOrEmpty(this.tbReaderPort.Text) || this.tbReaderPort.Text.Trim() == "" || !int.TryParse(this.tbReaderPort.Text, out result) || result <= 0)
                {
                    MessageBox.Show(this, SR.GetResource("请填写一个有效的端口号，默认端口号是8000！"), SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.tbReaderPort.Text = "8000";
                    this.tbReaderPort.Focus();
                    this.tbReaderPort.SelectAll();
                }
                else
                {
                    // The combo box is a DropDownList, so the user can only pick listed items.
                    // This check mainly catches the case where nothing is selected.
                    if (this.cbLocalIp.SelectedItem == null || string.IsNullOrEmpty(this.cbLocalIp.SelectedItem.ToString()))
                    {
                        MessageBox.Show(this, SR.GetResource("本地IP地址无效！"), SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.cbLocalIp.Focus();
                    }
                    else
                    {
                        this.ReaderIp = this.tbReaderIp.Text.Trim();
                        this.ReaderPort = result;
                        this.LocalIpAdress = this.cbLocalIp.SelectedItem.ToString();
                        // The local port is picked anew on each successful Save, not entered by
                        // the user.
                        this.LocalPort = NetworkHelper.GetNotUsedTcpPort();
                        this.ReaderName = this.tbName.Text.Trim();
                        // Setting DialogResult closes the dialog. The failed branches leave it
                        // unset, which keeps the dialog open.
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes no properties, so they keep their defaults: null for the strings and 0
            // for the ports.
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The port box starts at "8000" and the reader IP box has a preset
        /// address. Captions pass through SR.GetResource, while AccessibleName keeps the
        /// untranslated text. The Load handler is attached last.
        /// </summary>
        private void InitializeComponent()
        {
            btnSave = new Button();
            btnCancel = new Button();
            gbReaderIp = new GroupBox();
            tbReaderPort = new TextBox();
            label7 = new Label();
            tbReaderIp = new TextBox();
            label5 = new Label();
            label10 = new Label();
            tbName = new TextBox();
            gbLocalIp = new GroupBox();
            cbLocalIp = new ComboBox();
            label2 = new Label();
            gbReaderIp.SuspendLayout();
            gbLocalIp.SuspendLayout();
            SuspendLayout();
            btnSave.Location = new System.Drawing.Point(307, 285);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 10;
            btnSave.Text = SR.GetResource("确定");
            btnSave.AccessibleName = "确定";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Location = new System.Drawing.Point(410, 285);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 11;
            btnCancel.Text = SR.GetResource("取消");
            btnCancel.AccessibleName = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            gbReaderIp.Controls.Add((Control)tbReaderPort);
            gbReaderIp.Controls.Add((Control)label7);
            gbReaderIp.Controls.Add((Control)tbReaderIp);
            gbReaderIp.Controls.Add((Control)label5);
            gbReaderIp.Location = new System.Drawing.Point(26, 59);
            gbReaderIp.Name = "gbReaderIp";
            gbReaderIp.Size = new System.Drawing.Size(200, 102);
            gbReaderIp.TabIndex = 27;
            gbReaderIp.TabStop = false;
            gbReaderIp.Text = SR.GetResource("设备网络通信参数");
            gbReaderIp.AccessibleName = "设备网络通信参数";
            tbReaderPort.Location = new System.Drawing.Point(44, 71);
            tbReaderPort.Name = "tbReaderPort";
            tbReaderPort.Size = new System.Drawing.Size(145, 21);
            tbReaderPort.TabIndex = 3;
            tbReaderPort.Text = "8000";
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(11, 75);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(35, 12);
            label7.TabIndex = 2;
            label7.Text = "端口:";
            tbReaderIp.Location = new System.Drawing.Point(45, 34);
            tbReaderIp.Name = "tbReaderIp";
            tbReaderIp.Size = new System.Drawing.Size(145, 21);
            tbReaderIp.TabIndex = 1;
            tbReaderIp.Text = "192.168.0.222";
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(13, 38);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(23, 12);
            label5.TabIndex = 0;
            label5.Text = "IP:";
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(24, 18);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(65, 12);
            label10.TabIndex = 34;
            label10.Text = SR.GetResource("设备名称：");
            label10.AccessibleName = "设备名称：";
            tbName.Location = new System.Drawing.Point(85, 14);
            tbName.Name = "tbName";
            tbName.Size = new System.Drawing.Size(367, 21);
            tbName.TabIndex = 35;
            gbLocalIp.Controls.Add((Control)cbLocalIp);
            gbLocalIp.Controls.Add((Control)label2);
            gbLocalIp.Location = new System.Drawing.Point(263, 59);
            gbLocalIp.Name = "gbLocalIp";
            gbLocalIp.Size = new System.Drawing.Size(200, 102);
            gbLocalIp.TabIndex = 36;
            gbLocalIp.TabStop = false;
            gbLocalIp.Text = SR.GetResource("设备网络通信参数");
            gbLocalIp.AccessibleName = "设备网络通信参数";
            cbLocalIp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLocalIp.FormattingEnabled = true;
            cbLocalIp.Location = new System.Drawing.Point(44, 35);
            cbLocalIp.Name = "cbLocalIp";
            cbLocalIp.Size = new System.Drawing.Size(145, 20);
            cbLocalIp.TabIndex = 4;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(13, 38);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 12);
            label2.TabIndex = 0;
            label2.Text = "IP:";
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(528, 323);
            ControlBox = false;
            Controls.Add((Control)gbLocalIp);
            Controls.Add((Control)tbName);
            Controls.Add((Control)label10);
            Controls.Add((Control)gbReaderIp);
            Controls.Add((Control)btnCancel);
            Controls.Add((Control)btnSave);
            Name = "FrmConfigRollerGateReaderCommunicator";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = SR.GetResource("配置滚轴闸机通信参数");
            AccessibleName = "配置滚轴闸机通信参数";
            Load += new EventHandler(FrmConfigRollerGateReaderCommunicator_Load);
            gbReaderIp.ResumeLayout(false);
            gbReaderIp.PerformLayout();
            gbLocalIp.ResumeLayout(false);
            gbLocalIp.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
