namespace SignIn.Components.UserRegion.SignInRegion
{
    partial class UcSelectSignInSpot
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblLastActivedSpot = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.lblSelectSpot = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTitle.Location = new System.Drawing.Point(404, 287);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(79, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = global::SignIn.Framework.Resource.SR.GetResource("上次进入：");
            this.lblTitle.AccessibleName = "上次进入：";
            // 
            // lblLastActivedSpot
            // 
            this.lblLastActivedSpot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLastActivedSpot.AutoSize = true;
            this.lblLastActivedSpot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLastActivedSpot.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLastActivedSpot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblLastActivedSpot.Location = new System.Drawing.Point(479, 287);
            this.lblLastActivedSpot.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblLastActivedSpot.MouseEnterBackgroundImage = null;
            this.lblLastActivedSpot.MouseEnterFont = null;
            this.lblLastActivedSpot.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblLastActivedSpot.Name = "lblLastActivedSpot";
            this.lblLastActivedSpot.NotSupportBackgroundImage = null;
            this.lblLastActivedSpot.NotSupportFont = null;
            this.lblLastActivedSpot.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblLastActivedSpot.NotSupportLanClientModel = false;
            this.lblLastActivedSpot.NotSupportOfflineModel = false;
            this.lblLastActivedSpot.NotSupportPartialClientModel = false;
            this.lblLastActivedSpot.Size = new System.Drawing.Size(135, 20);
            this.lblLastActivedSpot.TabIndex = 2;
            this.lblLastActivedSpot.Text = global::SignIn.Framework.Resource.SR.GetResource("香格里拉北门签到点");
            this.lblLastActivedSpot.AccessibleName = "香格里拉北门签到点";
            this.lblLastActivedSpot.ToolTipText = null;
            this.lblLastActivedSpot.Click += new System.EventHandler(this.lblLastActivedSpot_Click);
            // 
            // lblSelectSpot
            // 
            this.lblSelectSpot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSelectSpot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSelectSpot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSelectSpot.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectSpot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblSelectSpot.Image = global::SignIn.Components.Properties.Resources.btnNetworkState;
            this.lblSelectSpot.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectSpot.Location = new System.Drawing.Point(262, 220);
            this.lblSelectSpot.Name = "lblSelectSpot";
            this.lblSelectSpot.Size = new System.Drawing.Size(500, 32);
            this.lblSelectSpot.TabIndex = 3;
            this.lblSelectSpot.Text = global::SignIn.Framework.Resource.SR.GetResource("--请选择签到地点--");
            this.lblSelectSpot.AccessibleName = "--请选择签到地点--";
            this.lblSelectSpot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectSpot.Click += new System.EventHandler(this.lblSelectSpot_Click);
            // 
            // UcSelectSignInSpot
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSelectSpot);
            this.Controls.Add(this.lblLastActivedSpot);
            this.Controls.Add(this.lblTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSelectSignInSpot";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcSelectSignInSpot_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UcSelectSignInSpot_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblTitle;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblLastActivedSpot;
        private System.Windows.Forms.Label lblSelectSpot;
    }
}
