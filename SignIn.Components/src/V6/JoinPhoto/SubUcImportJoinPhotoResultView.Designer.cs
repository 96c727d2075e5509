namespace SignIn.Components.V6.JoinPhoto
{
    partial class SubUcImportJoinPhotoResultView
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
            this.panelMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(0, 20, 0, 20);
            this.panelMain.Size = new System.Drawing.Size(768, 488);
            this.panelMain.TabIndex = 3;
            this.panelMain.Click += new System.EventHandler(this.panelMain_Click);
            // 
            // SubUcImportJoinPhotoResultView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelMain);
            this.Name = "SubUcImportJoinPhotoResultView";
            this.Size = new System.Drawing.Size(768, 488);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelMain;
    }
}
