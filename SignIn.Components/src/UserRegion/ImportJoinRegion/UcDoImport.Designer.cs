using SignIn.Framework.Resource;

namespace SignIn.Components.UserRegion.ImportJoinRegion
{
    partial class UcDoImport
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMainTitle = new System.Windows.Forms.Label();
            this.lblProgressDetail = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgressValue = new System.Windows.Forms.Label();
            this.lblBatchTitle = new System.Windows.Forms.Label();
            this.panelHelp1 = new System.Windows.Forms.Panel();
            this.lblDesc1 = new System.Windows.Forms.Label();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.timerChangeHelpPanel = new System.Windows.Forms.Timer(this.components);
            this.panelHelp2 = new System.Windows.Forms.Panel();
            this.lblDesc2 = new System.Windows.Forms.Label();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.panelHelp3 = new System.Windows.Forms.Panel();
            this.lblDesc3 = new System.Windows.Forms.Label();
            this.lblTitle3 = new System.Windows.Forms.Label();
            this.panelHelpPoint = new System.Windows.Forms.Panel();
            this.panelSplit = new System.Windows.Forms.Panel();
            this.panelHelp1.SuspendLayout();
            this.panelHelp2.SuspendLayout();
            this.panelHelp3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMainTitle
            // 
            this.lblMainTitle.AutoSize = true;
            this.lblMainTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblMainTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblMainTitle.Location = new System.Drawing.Point(363, 69);
            this.lblMainTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblMainTitle.Name = "lblMainTitle";
            this.lblMainTitle.Size = new System.Drawing.Size(296, 22);
            this.lblMainTitle.TabIndex = 0;
            this.lblMainTitle.Text = SR.GetResource("正在进行导入来宾数据，请耐心等待......");
            this.lblMainTitle.AccessibleName = "正在进行导入来宾数据，请耐心等待......";
            // 
            // lblProgressDetail
            // 
            this.lblProgressDetail.AutoSize = true;
            this.lblProgressDetail.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProgressDetail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblProgressDetail.Location = new System.Drawing.Point(396, 117);
            this.lblProgressDetail.Margin = new System.Windows.Forms.Padding(0);
            this.lblProgressDetail.Name = "lblProgressDetail";
            this.lblProgressDetail.Size = new System.Drawing.Size(208, 17);
            this.lblProgressDetail.TabIndex = 1;
            this.lblProgressDetail.Text = SR.GetResource("共5000条来宾数据，成功导入3000条");
            this.lblProgressDetail.AccessibleName = "共5000条来宾数据，成功导入3000条";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(216, 159);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(540, 8);
            this.progressBar.TabIndex = 2;
            this.progressBar.Value = 66;
            // 
            // lblProgressValue
            // 
            this.lblProgressValue.AutoSize = true;
            this.lblProgressValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProgressValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblProgressValue.Location = new System.Drawing.Point(771, 154);
            this.lblProgressValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblProgressValue.Name = "lblProgressValue";
            this.lblProgressValue.Size = new System.Drawing.Size(33, 17);
            this.lblProgressValue.TabIndex = 3;
            this.lblProgressValue.Text = "60%";
            // 
            // lblBatchTitle
            // 
            this.lblBatchTitle.AutoSize = true;
            this.lblBatchTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblBatchTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblBatchTitle.Location = new System.Drawing.Point(493, 201);
            this.lblBatchTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblBatchTitle.Name = "lblBatchTitle";
            this.lblBatchTitle.Size = new System.Drawing.Size(34, 19);
            this.lblBatchTitle.TabIndex = 4;
            this.lblBatchTitle.Text = "4/5";
            // 
            // panelHelp1
            // 
            this.panelHelp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.panelHelp1.Controls.Add(this.lblDesc1);
            this.panelHelp1.Controls.Add(this.lblTitle1);
            this.panelHelp1.Location = new System.Drawing.Point(20, 344);
            this.panelHelp1.Margin = new System.Windows.Forms.Padding(0);
            this.panelHelp1.Name = "panelHelp1";
            this.panelHelp1.Size = new System.Drawing.Size(260, 96);
            this.panelHelp1.TabIndex = 6;
            // 
            // lblDesc1
            // 
            this.lblDesc1.AutoSize = true;
            this.lblDesc1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDesc1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(173)))), ((int)(((byte)(177)))));
            this.lblDesc1.Location = new System.Drawing.Point(36, 55);
            this.lblDesc1.Name = "lblDesc1";
            this.lblDesc1.Size = new System.Drawing.Size(188, 17);
            this.lblDesc1.TabIndex = 1;
            this.lblDesc1.Text = SR.GetResource("可在来宾进入会场时进行再次签到");
            this.lblDesc1.AccessibleName = "可在来宾进入会场时进行再次签到";
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTitle1.Location = new System.Drawing.Point(87, 20);
            this.lblTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(68, 17);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = SR.GetResource("设置分会场");
            this.lblTitle1.AccessibleName = "设置分会场";
            // 
            // timerChangeHelpPanel
            // 
            this.timerChangeHelpPanel.Enabled = true;
            this.timerChangeHelpPanel.Interval = 5000;
            this.timerChangeHelpPanel.Tick += new System.EventHandler(this.timerChangeHelpPanel_Tick);
            // 
            // panelHelp2
            // 
            this.panelHelp2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.panelHelp2.Controls.Add(this.lblDesc2);
            this.panelHelp2.Controls.Add(this.lblTitle2);
            this.panelHelp2.Location = new System.Drawing.Point(343, 325);
            this.panelHelp2.Margin = new System.Windows.Forms.Padding(0);
            this.panelHelp2.Name = "panelHelp2";
            this.panelHelp2.Size = new System.Drawing.Size(336, 134);
            this.panelHelp2.TabIndex = 7;
            // 
            // lblDesc2
            // 
            this.lblDesc2.AutoSize = true;
            this.lblDesc2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDesc2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(173)))), ((int)(((byte)(177)))));
            this.lblDesc2.Location = new System.Drawing.Point(41, 74);
            this.lblDesc2.Name = "lblDesc2";
            this.lblDesc2.Size = new System.Drawing.Size(261, 20);
            this.lblDesc2.TabIndex = 5;
            this.lblDesc2.Text = SR.GetResource("完成导入操作后，该着手通知大家来参会");
            this.lblDesc2.AccessibleName = "完成导入操作后，该着手通知大家来参会";
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTitle2.Location = new System.Drawing.Point(83, 30);
            this.lblTitle2.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(170, 19);
            this.lblTitle2.TabIndex = 4;
            this.lblTitle2.Text = SR.GetResource("群发短信通知/发送电子票");
            this.lblTitle2.AccessibleName = "群发短信通知/发送电子票";
            // 
            // panelHelp3
            // 
            this.panelHelp3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.panelHelp3.Controls.Add(this.lblDesc3);
            this.panelHelp3.Controls.Add(this.lblTitle3);
            this.panelHelp3.Location = new System.Drawing.Point(746, 344);
            this.panelHelp3.Margin = new System.Windows.Forms.Padding(0);
            this.panelHelp3.Name = "panelHelp3";
            this.panelHelp3.Size = new System.Drawing.Size(260, 96);
            this.panelHelp3.TabIndex = 8;
            // 
            // lblDesc3
            // 
            this.lblDesc3.AutoSize = true;
            this.lblDesc3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDesc3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(173)))), ((int)(((byte)(177)))));
            this.lblDesc3.Location = new System.Drawing.Point(7, 55);
            this.lblDesc3.Name = "lblDesc3";
            this.lblDesc3.Size = new System.Drawing.Size(248, 17);
            this.lblDesc3.TabIndex = 3;
            this.lblDesc3.Text = SR.GetResource("设置一个合理的签到点，能让您的签到更流畅");
            this.lblDesc3.AccessibleName = "设置一个合理的签到点，能让您的签到更流畅";
            // 
            // lblTitle3
            // 
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTitle3.Location = new System.Drawing.Point(87, 22);
            this.lblTitle3.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(68, 17);
            this.lblTitle3.TabIndex = 2;
            this.lblTitle3.Text = SR.GetResource("设置签到点");
            this.lblTitle3.AccessibleName = "设置签到点";
            // 
            // panelHelpPoint
            // 
            this.panelHelpPoint.BackgroundImage = global::SignIn.Components.Properties.Resources.ImportJoin_DoImport_Point2;
            this.panelHelpPoint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelHelpPoint.Location = new System.Drawing.Point(487, 459);
            this.panelHelpPoint.Margin = new System.Windows.Forms.Padding(0);
            this.panelHelpPoint.Name = "panelHelpPoint";
            this.panelHelpPoint.Size = new System.Drawing.Size(50, 42);
            this.panelHelpPoint.TabIndex = 9;
            // 
            // panelSplit
            // 
            this.panelSplit.BackgroundImage = global::SignIn.Components.Properties.Resources.ImportJoin_DoImport_Split;
            this.panelSplit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSplit.Location = new System.Drawing.Point(0, 274);
            this.panelSplit.Margin = new System.Windows.Forms.Padding(0);
            this.panelSplit.Name = "panelSplit";
            this.panelSplit.Size = new System.Drawing.Size(1024, 31);
            this.panelSplit.TabIndex = 5;
            // 
            // UcDoImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelHelpPoint);
            this.Controls.Add(this.panelHelp3);
            this.Controls.Add(this.panelHelp2);
            this.Controls.Add(this.panelHelp1);
            this.Controls.Add(this.panelSplit);
            this.Controls.Add(this.lblBatchTitle);
            this.Controls.Add(this.lblProgressValue);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProgressDetail);
            this.Controls.Add(this.lblMainTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcDoImport";
            this.Size = new System.Drawing.Size(1024, 501);
            this.Load += new System.EventHandler(this.UcDoImport_Load);
            this.panelHelp1.ResumeLayout(false);
            this.panelHelp1.PerformLayout();
            this.panelHelp2.ResumeLayout(false);
            this.panelHelp2.PerformLayout();
            this.panelHelp3.ResumeLayout(false);
            this.panelHelp3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMainTitle;
        private System.Windows.Forms.Label lblProgressDetail;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblProgressValue;
        private System.Windows.Forms.Label lblBatchTitle;
        private System.Windows.Forms.Panel panelSplit;
        private System.Windows.Forms.Panel panelHelp1;
        private System.Windows.Forms.Timer timerChangeHelpPanel;
        private System.Windows.Forms.Panel panelHelp2;
        private System.Windows.Forms.Panel panelHelp3;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.Label lblDesc1;
        private System.Windows.Forms.Label lblDesc3;
        private System.Windows.Forms.Label lblTitle3;
        private System.Windows.Forms.Label lblDesc2;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.Panel panelHelpPoint;
    }
}
