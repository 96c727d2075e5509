using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    partial class FrmStyleEditor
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
            this.panelMain = new Panel();
            this.webBrowser = new WebBrowser();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.FromArgb(0, 131, 201);
            this.panelMain.Controls.Add(this.webBrowser);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(800, 600);
            this.panelMain.TabIndex = 0;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(0, 0);
            this.webBrowser.Margin = new Padding(0);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new Size(800, 600);
            this.webBrowser.TabIndex = 0;
            // 
            // FrmStyleEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SR.GetResource("31会议助手外接屏程序");
            this.AccessibleName = "31会议助手外接屏程序";
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel panelMain;
        private WebBrowser webBrowser;
    }
}
