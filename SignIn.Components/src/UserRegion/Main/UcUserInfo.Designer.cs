using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.Main
{
    partial class UcUserInfo
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblUserInfo;
        private System.Windows.Forms.Label lblDeviceInfo;
        private System.Windows.Forms.Label lblLogout;
        private System.Windows.Forms.ToolTip toolTip1;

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
            this.lblUserInfo = new System.Windows.Forms.Label();
            this.lblDeviceInfo = new System.Windows.Forms.Label();
            this.lblLogout = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblUserInfo
            // 
            this.lblUserInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUserInfo.AutoSize = true;
            this.lblUserInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUserInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUserInfo.ForeColor = System.Drawing.Color.White;
            this.lblUserInfo.Location = new System.Drawing.Point(23, 28);
            this.lblUserInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.Size = new System.Drawing.Size(65, 20);
            this.lblUserInfo.TabIndex = 1000012;
            this.lblUserInfo.Text = SR.GetResource("个人信息");
            this.lblUserInfo.AccessibleName = "个人信息";
            this.lblUserInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.lblUserInfo, SR.GetResource("点击查看当前个人信息"));
            this.lblUserInfo.Click += new System.EventHandler(this.lblUserInfo_Click);
            // 
            // lblDeviceInfo
            // 
            this.lblDeviceInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDeviceInfo.AutoSize = true;
            this.lblDeviceInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDeviceInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDeviceInfo.ForeColor = System.Drawing.Color.White;
            this.lblDeviceInfo.Location = new System.Drawing.Point(24, 71);
            this.lblDeviceInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblDeviceInfo.Name = "lblDeviceInfo";
            this.lblDeviceInfo.Size = new System.Drawing.Size(65, 20);
            this.lblDeviceInfo.TabIndex = 1000013;
            this.lblDeviceInfo.Text = SR.GetResource("当前设备");
            this.lblDeviceInfo.AccessibleName = "当前设备";
            this.lblDeviceInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.lblDeviceInfo, SR.GetResource("点击查看当前设备信息"));
            this.lblDeviceInfo.Click += new System.EventHandler(this.lblDeviceInfo_Click);
            // 
            // lblLogout
            // 
            this.lblLogout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLogout.AutoSize = true;
            this.lblLogout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogout.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLogout.ForeColor = System.Drawing.Color.White;
            this.lblLogout.Location = new System.Drawing.Point(37, 118);
            this.lblLogout.Margin = new System.Windows.Forms.Padding(0);
            this.lblLogout.Name = "lblLogout";
            this.lblLogout.Size = new System.Drawing.Size(37, 20);
            this.lblLogout.TabIndex = 1000014;
            this.lblLogout.Text = SR.GetResource("退出");
            this.lblLogout.AccessibleName = "退出";
            this.lblLogout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.lblLogout, SR.GetResource("点击退出登录用户"));
            this.lblLogout.Click += new System.EventHandler(this.lblLogout_Click);
            // 
            // UcUserInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::SignIn.Components.Properties.Resources.UserInfo_Menu;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.lblLogout);
            this.Controls.Add(this.lblDeviceInfo);
            this.Controls.Add(this.lblUserInfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcUserInfo";
            this.Size = new System.Drawing.Size(112, 163);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
