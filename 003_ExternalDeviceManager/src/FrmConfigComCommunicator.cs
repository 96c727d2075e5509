using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using ExternalDeviceManager.Core.Com;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 配置串口通信参数（端口、波特率）。Communicator is set only when the dialog ends with OK.
    /// </summary>
    public class FrmConfigComCommunicator : Form
    {
        private IContainer components;
        private Label label1;
        private ComboBox cbComPorts;
        private Label label2;
        private TextBox tbBaudRate;
        private Button btnSave;
        private Button btnCancel;

        public FrmConfigComCommunicator()
            : this(9600)
        {
        }

        public FrmConfigComCommunicator(int baudRate)
        {
            InitializeComponent();
            tbBaudRate.Text = baudRate.ToString();
        }

        /// <summary>
        /// 配置好的串口（未打开）
        /// </summary>
        public ComCommunicator Communicator { get; private set; }

        private void FrmConfigComCommunicator_Load(object sender, EventArgs e)
        {
            cbComPorts.Items.Clear();
            foreach (var port in SerialPort.GetPortNames())
                cbComPorts.Items.Add(port);
            if (cbComPorts.Items.Count > 0)
                cbComPorts.SelectedIndex = 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int baudRate;
            // The port may also be typed in, e.g. a device path the port list does not show.
            if (string.IsNullOrEmpty(cbComPorts.Text.Trim()))
            {
                MessageBox.Show(this, SR.GetResource("请选择串口！"), SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cbComPorts.Focus();
            }
            else if (!int.TryParse(tbBaudRate.Text.Trim(), out baudRate) || baudRate <= 0)
            {
                MessageBox.Show(this, SR.GetResource("请填写一个有效的波特率！"), SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbBaudRate.Focus();
            }
            else
            {
                Communicator = new ComCommunicator(cbComPorts.Text.Trim(), baudRate, Handshake.None, Parity.None, 8, StopBits.One);
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            cbComPorts = new ComboBox();
            label2 = new Label();
            tbBaudRate = new TextBox();
            btnSave = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(24, 24);
            label1.Name = "label1";
            label1.Text = SR.GetResource("串口：");
            cbComPorts.Location = new System.Drawing.Point(100, 20);
            cbComPorts.Name = "cbComPorts";
            cbComPorts.Size = new System.Drawing.Size(180, 20);
            cbComPorts.TabIndex = 1;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(24, 60);
            label2.Name = "label2";
            label2.Text = SR.GetResource("波特率：");
            tbBaudRate.Location = new System.Drawing.Point(100, 56);
            tbBaudRate.Name = "tbBaudRate";
            tbBaudRate.Size = new System.Drawing.Size(180, 21);
            tbBaudRate.TabIndex = 2;
            btnSave.Location = new System.Drawing.Point(100, 100);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 3;
            btnSave.Text = SR.GetResource("确定");
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel.Location = new System.Drawing.Point(205, 100);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = SR.GetResource("取消");
            btnCancel.Click += new EventHandler(btnCancel_Click);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(310, 145);
            ControlBox = false;
            Controls.Add(label1);
            Controls.Add(cbComPorts);
            Controls.Add(label2);
            Controls.Add(tbBaudRate);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            Name = "FrmConfigComCommunicator";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = SR.GetResource("配置串口通信参数");
            Load += new EventHandler(FrmConfigComCommunicator_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
