using System.Drawing;
using System.Windows.Forms;

namespace SignIn.ExternalScreen
{
    partial class FrmStartup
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
            this.tbProgress = new RichTextBox();
            this.SuspendLayout();
            // 
            // tbProgress
            // 
            this.tbProgress.BorderStyle = BorderStyle.None;
            this.tbProgress.Location = new Point(12, 12);
            this.tbProgress.Name = "tbProgress";
            this.tbProgress.ReadOnly = true;
            this.tbProgress.Size = new Size(296, 216);
            this.tbProgress.TabIndex = 0;
            this.tbProgress.Text = "";
            this.tbProgress.KeyDown += new KeyEventHandler(this.tbProgress_KeyDown);
            // 
            // FrmStartup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(320, 240);
            this.ControlBox = false;
            this.Controls.Add(this.tbProgress);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStartup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmStartup";
            this.ResumeLayout(false);
        }

        private RichTextBox tbProgress;
    }
}
