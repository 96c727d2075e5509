using System;
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 配置设备名称和地址（IP或IP:端口）。The properties are set only when the dialog ends with OK.
    /// </summary>
    public class FrmConfigIpAddress : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox tbName;
        private Label label2;
        private TextBox tbIpAddress;
        private Button btnSave;
        private Button btnCancel;

        public FrmConfigIpAddress()
        {
            InitializeComponent();
        }

        public string ReaderName { get; private set; }

        public string IpAdress { get; private set; }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbIpAddress.Text.Trim()))
            {
                MessageBox.Show(this, SR.GetResource("请填写一个有效的设备IP地址！"), SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbIpAddress.Focus();
                return;
            }
            IpAdress = tbIpAddress.Text.Trim();
            ReaderName = tbName.Text.Trim();
            DialogResult = DialogResult.OK;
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
            tbName = new TextBox();
            label2 = new Label();
            tbIpAddress = new TextBox();
            btnSave = new Button();
            btnCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(24, 24);
            label1.Name = "label1";
            label1.Text = SR.GetResource("设备名称：");
            tbName.Location = new System.Drawing.Point(100, 20);
            tbName.Name = "tbName";
            tbName.Size = new System.Drawing.Size(180, 21);
            tbName.TabIndex = 1;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(24, 60);
            label2.Name = "label2";
            label2.Text = SR.GetResource("设备地址：");
            tbIpAddress.Location = new System.Drawing.Point(100, 56);
            tbIpAddress.Name = "tbIpAddress";
            tbIpAddress.Size = new System.Drawing.Size(180, 21);
            tbIpAddress.TabIndex = 2;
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
            Controls.Add(tbName);
            Controls.Add(label2);
            Controls.Add(tbIpAddress);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            Name = "FrmConfigIpAddress";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = SR.GetResource("配置设备地址");
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
