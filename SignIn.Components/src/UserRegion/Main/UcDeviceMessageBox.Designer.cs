namespace SignIn.Components.UserRegion.Main
{
    partial class UcDeviceMessageBox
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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblContent = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblContent
            // 
            this.lblContent.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblContent.Location = new System.Drawing.Point(19, 37);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(188, 20);
            this.lblContent.TabIndex = 1;
            this.lblContent.Text = "今天下午百合厅开会，请准时..";
            this.lblContent.Click += new System.EventHandler(this.UcDeviceMessageBox_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(226, 47, 51);
            this.lblTotal.Location = new System.Drawing.Point(21, 15);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(99, 17);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.Text = SignIn.Framework.Resource.SR.GetResource("您收到1条新消息");
            this.lblTotal.AccessibleName = "您收到1条新消息";
            this.lblTotal.Click += new System.EventHandler(this.UcDeviceMessageBox_Click);
            // 
            // UcDeviceMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_DeviceMessageBox;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.lblTotal);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcDeviceMessageBox";
            this.Size = new System.Drawing.Size(227, 70);
            this.Click += new System.EventHandler(this.UcDeviceMessageBox_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblContent;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
