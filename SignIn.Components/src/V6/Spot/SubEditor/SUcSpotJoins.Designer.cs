namespace SignIn.Components.V6.Spot.SubEditor
{
    partial class SUcSpotJoins
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 释放所有正在使用的资源。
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel8 = new SignIn.Components.BaseControls.RoundPanel();
            this.ttbNotAllowScanMessage = new SignIn.Components.BaseControls.TipTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.rbCondition = new System.Windows.Forms.RadioButton();
            this.lblSelect = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.lblSelectCount = new System.Windows.Forms.Label();
            this.rbNotAllow = new System.Windows.Forms.RadioButton();
            this.rbAllow = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.lblWarn = new System.Windows.Forms.Label();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
			this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new System.Drawing.Point(15, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(106, 22);
            this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = SignIn.Framework.Resource.SR.GetResource("签到对象设置");
            this.lblTitle.AccessibleName = "签到对象设置";
            // 
            // panel8
            // 
            this.panel8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.ttbNotAllowScanMessage);
            this.panel8.Curvature = 5;
            this.panel8.Location = new System.Drawing.Point(243, 165);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Opacity = 0;
            this.panel8.Selected = false;
            this.panel8.SelectedBorderColor = System.Drawing.Color.Empty;
            this.panel8.Size = new System.Drawing.Size(350, 28);
            this.panel8.TabIndex = 67;
            this.panel8.Visible = false;
            // 
            // ttbNotAllowScanMessage
            // 
            this.ttbNotAllowScanMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbNotAllowScanMessage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbNotAllowScanMessage.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.ttbNotAllowScanMessage.Location = new System.Drawing.Point(3, 4);
            this.ttbNotAllowScanMessage.Margin = new System.Windows.Forms.Padding(0);
            this.ttbNotAllowScanMessage.Name = "ttbNotAllowScanMessage";
            this.ttbNotAllowScanMessage.ShowBorder = false;
            this.ttbNotAllowScanMessage.Size = new System.Drawing.Size(342, 19);
            this.ttbNotAllowScanMessage.TabIndex = 2;
            this.ttbNotAllowScanMessage.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.ttbNotAllowScanMessage.TipFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbNotAllowScanMessage.TipText = "";
            // 
            // label13
            // 
			this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label13.Location = new System.Drawing.Point(49, 170);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(191, 20);
            this.label13.TabIndex = 66;
			this.label13.Text = SignIn.Framework.Resource.SR.GetResource("名单外参会者签到提示信息：");
            this.label13.AccessibleName = "名单外参会者签到提示信息：";
            this.label13.Visible = false;
            // 
            // rbCondition
            // 
			this.rbCondition.AutoSize = true;
            this.rbCondition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbCondition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbCondition.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbCondition.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbCondition.Location = new System.Drawing.Point(50, 137);
            this.rbCondition.Name = "rbCondition";
            this.rbCondition.Size = new System.Drawing.Size(109, 21);
            this.rbCondition.TabIndex = 65;
			this.rbCondition.Text = SignIn.Framework.Resource.SR.GetResource("符合条件的来宾");
            this.rbCondition.AccessibleName = "符合条件的来宾";
            this.rbCondition.UseVisualStyleBackColor = true;
            this.rbCondition.Click += new System.EventHandler(this.rbCondition_Click);
            // 
            // lblSelect
            // 
            this.lblSelect.ActionDescription = SignIn.Framework.Resource.SR.GetResource("查看参会者列表");
            this.lblSelect.ActionName = "JoinCanList";
			this.lblSelect.AutoSize = true;
            this.lblSelect.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSelect.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelect.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblSelect.Location = new System.Drawing.Point(305, 49);
            this.lblSelect.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelect.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblSelect.MouseEnterBackgroundImage = null;
            this.lblSelect.MouseEnterFont = null;
            this.lblSelect.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.NotSupportBackgroundImage = null;
            this.lblSelect.NotSupportFont = null;
            this.lblSelect.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblSelect.NotSupportLanClientModel = false;
            this.lblSelect.NotSupportOfflineModel = false;
            this.lblSelect.NotSupportPartialClientModel = false;
            this.lblSelect.Size = new System.Drawing.Size(92, 17);
            this.lblSelect.TabIndex = 64;
			this.lblSelect.Text = SignIn.Framework.Resource.SR.GetResource("选择并查看来宾");
            this.lblSelect.AccessibleName = "选择并查看来宾";
            this.lblSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSelect.ToolTipText = null;
            this.lblSelect.Click += new System.EventHandler(this.lblSelect_Click);
            // 
            // lblSelectCount
            // 
			this.lblSelectCount.AutoSize = true;
            this.lblSelectCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectCount.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblSelectCount.Location = new System.Drawing.Point(156, 49);
            this.lblSelectCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectCount.Name = "lblSelectCount";
            this.lblSelectCount.Size = new System.Drawing.Size(140, 17);
            this.lblSelectCount.TabIndex = 63;
            this.lblSelectCount.Text = "当前已允许全部来宾签到";
            // 
            // rbNotAllow
            // 
			this.rbNotAllow.AutoSize = true;
            this.rbNotAllow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbNotAllow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbNotAllow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbNotAllow.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbNotAllow.Location = new System.Drawing.Point(50, 107);
            this.rbNotAllow.Name = "rbNotAllow";
            this.rbNotAllow.Size = new System.Drawing.Size(97, 21);
            this.rbNotAllow.TabIndex = 62;
			this.rbNotAllow.Text = SignIn.Framework.Resource.SR.GetResource("排除个别来宾");
            this.rbNotAllow.AccessibleName = "排除个别来宾";
            this.rbNotAllow.UseVisualStyleBackColor = true;
            this.rbNotAllow.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // rbAllow
            // 
			this.rbAllow.AutoSize = true;
            this.rbAllow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbAllow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbAllow.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbAllow.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbAllow.Location = new System.Drawing.Point(50, 77);
            this.rbAllow.Name = "rbAllow";
            this.rbAllow.Size = new System.Drawing.Size(73, 21);
            this.rbAllow.TabIndex = 61;
			this.rbAllow.Text = SignIn.Framework.Resource.SR.GetResource("部分来宾");
            this.rbAllow.AccessibleName = "部分来宾";
            this.rbAllow.UseVisualStyleBackColor = true;
            this.rbAllow.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // rbAll
            // 
			this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbAll.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.rbAll.Location = new System.Drawing.Point(50, 47);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(73, 21);
            this.rbAll.TabIndex = 60;
            this.rbAll.TabStop = true;
			this.rbAll.Text = SignIn.Framework.Resource.SR.GetResource("全部来宾");
            this.rbAll.AccessibleName = "全部来宾";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // lblWarn
            // 
			this.lblWarn.AutoSize = true;
            this.lblWarn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWarn.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblWarn.Location = new System.Drawing.Point(270, 92);
            this.lblWarn.Margin = new System.Windows.Forms.Padding(0);
            this.lblWarn.Name = "lblWarn";
            this.lblWarn.Size = new System.Drawing.Size(0, 17);
            this.lblWarn.TabIndex = 68;
            this.lblWarn.Visible = false;
            // 
            // SUcSpotJoins
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblWarn);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.rbCondition);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.lblSelectCount);
            this.Controls.Add(this.rbNotAllow);
            this.Controls.Add(this.rbAllow);
            this.Controls.Add(this.rbAll);
            this.Controls.Add(this.lblTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SUcSpotJoins";
            this.Size = new System.Drawing.Size(680, 200);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private SignIn.Components.BaseControls.RoundPanel panel8;
        private SignIn.Components.BaseControls.TipTextBox ttbNotAllowScanMessage;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rbCondition;
        private BaseControls.MouseEnterStyleExLabel lblSelect;
        private System.Windows.Forms.Label lblSelectCount;
        private System.Windows.Forms.RadioButton rbNotAllow;
        private System.Windows.Forms.RadioButton rbAllow;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.Label lblWarn;
    }
}
