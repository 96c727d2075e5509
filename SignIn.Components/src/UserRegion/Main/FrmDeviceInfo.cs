/*
 * Shows a borderless dialog where the user views the current device's code and edits its name. On
 * load, the name box and code label are filled from ApplicationFramework.CurrentDevice. Save
 * stores the chosen name in DeviceName and closes with OK, while Cancel and the top close button
 * close with Cancel, leaving DeviceName null.
 */
using SignIn.Framework;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.Main
{
    public class FrmDeviceInfo : BaseControls.RoundForm
    {
        private IContainer components = null;
        private Panel panelBottom;
        private Label lblTitle;
        private BaseControls.NoFoucsButton btnClose;
        private Panel panelTop;
        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelMain;
        private Label label1;
        private Label label2;
        private Label lblDeviceCode;
        private TableLayoutPanel tableLayoutPanel2;
        private BaseControls.MouseEnterStyleExButton btnSave;
        private BaseControls.MouseEnterStyleExButton btnCancel;
        private TextBox tbDeviceName;

        public FrmDeviceInfo()
        {
            InitializeComponent();
        }

        private void FrmUserInfo_Load(object sender, EventArgs e)
        {
            tbDeviceName.Text = ApplicationFramework.CurrentDevice.DeviceName;
            lblDeviceCode.Text = ApplicationFramework.CurrentDevice.DeviceCode;
        }

        public string DeviceName { get; private set; }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // A cleared or empty box falls back to the stored device name, so Save never yields an
            // empty string.
            DeviceName = string.IsNullOrEmpty(tbDeviceName.Text) ? ApplicationFramework.CurrentDevice.DeviceName : tbDeviceName.Text;
            // Setting DialogResult on a form shown with ShowDialog closes it, so no explicit Close
            // call is needed.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.panelTop = new Panel();
            this.lblTitle = new Label();
            this.btnClose = new BaseControls.NoFoucsButton();
            this.panelBottom = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnSave = new BaseControls.MouseEnterStyleExButton();
            this.btnCancel = new BaseControls.MouseEnterStyleExButton();
            this.panelMain = new Panel();
            this.tbDeviceName = new TextBox();
            this.lblDeviceCode = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 1);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new Point(0, 0);
            this.tableLayoutPanelAll.Margin = new Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            this.tableLayoutPanelAll.Size = new Size(565, 260);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImage = Properties.Resources.Spot_Display_Topbg;
            this.panelTop.BackgroundImageLayout = ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = DockStyle.Fill;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Margin = new Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(565, 36);
            this.panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(69, 19);
            this.lblTitle.TabIndex = 10002;
            this.lblTitle.Text = SR.GetResource("设备信息");
            this.lblTitle.AccessibleName = "设备信息";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackgroundImage = Properties.Resources.btnClose;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(531, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new Size(22, 22);
            this.btnClose.TabIndex = 10001;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.White;
            this.panelBottom.BackgroundImageLayout = ImageLayout.Center;
            this.panelBottom.Controls.Add(this.tableLayoutPanel2);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 184);
            this.panelBottom.Margin = new Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(565, 76);
            this.panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnSave, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(565, 76);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnSave.BackgroundImageLayout = ImageLayout.Center;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSave.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnSave.Location = new Point(142, 24);
            this.btnSave.Margin = new Padding(0);
            this.btnSave.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnSave.MouseEnterFont = null;
            this.btnSave.MouseEnterForeColor = Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.NotSupportBackgroundImage = null;
            this.btnSave.NotSupportFont = null;
            this.btnSave.NotSupportForeColor = Color.Empty;
            this.btnSave.NotSupportLanClientModel = false;
            this.btnSave.NotSupportOfflineModel = false;
            this.btnSave.NotSupportPartialClientModel = false;
            this.btnSave.Selectable = false;
            this.btnSave.Size = new Size(130, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = SR.GetResource("保存");
            this.btnSave.AccessibleName = "保存";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new Point(292, 24);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = Properties.Resources.bg_btn2_disable;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = Color.FromArgb(167, 173, 177);
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = true;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new Size(130, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.White;
            this.panelMain.Controls.Add(this.tbDeviceName);
            this.panelMain.Controls.Add(this.lblDeviceCode);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 36);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(565, 148);
            this.panelMain.TabIndex = 3;
            // 
            // tbDeviceName
            // 
            this.tbDeviceName.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbDeviceName.Location = new Point(118, 37);
            this.tbDeviceName.Name = "tbDeviceName";
            this.tbDeviceName.Size = new Size(416, 29);
            this.tbDeviceName.TabIndex = 10008;
            // 
            // lblDeviceCode
            // 
            this.lblDeviceCode.AutoSize = true;
            this.lblDeviceCode.BackColor = Color.Transparent;
            this.lblDeviceCode.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblDeviceCode.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblDeviceCode.Location = new Point(114, 89);
            this.lblDeviceCode.Name = "lblDeviceCode";
            this.lblDeviceCode.Size = new Size(0, 19);
            this.lblDeviceCode.TabIndex = 10007;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label2.ForeColor = Color.FromArgb(75, 96, 107);
            this.label2.Location = new Point(24, 89);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 19);
            this.label2.TabIndex = 10004;
            this.label2.Text = SR.GetResource("设备编号：");
            this.label2.AccessibleName = "设备编号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(75, 96, 107);
            this.label1.Location = new Point(24, 42);
            this.label1.Name = "label1";
            this.label1.Size = new Size(84, 19);
            this.label1.TabIndex = 10003;
            this.label1.Text = SR.GetResource("设备名称：");
            this.label1.AccessibleName = "设备名称：";
            // 
            // FrmDeviceInfo
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(565, 260);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDeviceInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmUserInfo";
            this.Load += new EventHandler(this.FrmUserInfo_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
