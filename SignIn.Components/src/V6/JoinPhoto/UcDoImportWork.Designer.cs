namespace SignIn.Components.V6.JoinPhoto
{
    partial class UcDoImportWork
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
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblUploadDetail = new System.Windows.Forms.Label();
            this.lblUploadTimeConsuminig = new System.Windows.Forms.Label();
            this.uploadProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblUploadProgress = new System.Windows.Forms.Label();
            this.lblBindDetail = new System.Windows.Forms.Label();
            this.lblBindTimeConsuminig = new System.Windows.Forms.Label();
            this.bindProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblAllCount = new System.Windows.Forms.Label();
            this.lblBindProgress = new System.Windows.Forms.Label();
            this.tableLayoutPanelBottom = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnBackgroundRun = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.timerBind = new System.Windows.Forms.Timer(this.components);
            this.panelMain.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.tableLayoutPanelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblUploadDetail);
            this.panelMain.Controls.Add(this.lblUploadTimeConsuminig);
            this.panelMain.Controls.Add(this.uploadProgressBar);
            this.panelMain.Controls.Add(this.lblUploadProgress);
            this.panelMain.Controls.Add(this.lblBindDetail);
            this.panelMain.Controls.Add(this.lblBindTimeConsuminig);
            this.panelMain.Controls.Add(this.bindProgressBar);
            this.panelMain.Controls.Add(this.lblAllCount);
            this.panelMain.Controls.Add(this.lblBindProgress);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(100, 20, 100, 20);
            this.panelMain.Size = new System.Drawing.Size(1024, 428);
            this.panelMain.TabIndex = 0;
            // 
            // lblUploadDetail
            // 
            this.lblUploadDetail.AccessibleName = "";
            this.lblUploadDetail.AutoSize = true;
            this.lblUploadDetail.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUploadDetail.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.lblUploadDetail.Location = new System.Drawing.Point(100, 244);
            this.lblUploadDetail.Name = "lblUploadDetail";
            this.lblUploadDetail.Size = new System.Drawing.Size(0, 19);
            this.lblUploadDetail.TabIndex = 10;
            // 
            // lblUploadTimeConsuminig
            // 
            this.lblUploadTimeConsuminig.AccessibleName = "";
            this.lblUploadTimeConsuminig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUploadTimeConsuminig.AutoSize = true;
            this.lblUploadTimeConsuminig.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUploadTimeConsuminig.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.lblUploadTimeConsuminig.Location = new System.Drawing.Point(831, 195);
            this.lblUploadTimeConsuminig.Name = "lblUploadTimeConsuminig";
            this.lblUploadTimeConsuminig.Size = new System.Drawing.Size(0, 19);
            this.lblUploadTimeConsuminig.TabIndex = 9;
            // 
            // uploadProgressBar
            // 
            this.uploadProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.uploadProgressBar.Location = new System.Drawing.Point(100, 218);
            this.uploadProgressBar.Name = "uploadProgressBar";
            this.uploadProgressBar.Size = new System.Drawing.Size(824, 22);
            this.uploadProgressBar.TabIndex = 8;
            // 
            // lblUploadProgress
            // 
            this.lblUploadProgress.AccessibleName = "";
            this.lblUploadProgress.AutoSize = true;
            this.lblUploadProgress.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUploadProgress.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.lblUploadProgress.Location = new System.Drawing.Point(100, 195);
            this.lblUploadProgress.Name = "lblUploadProgress";
            this.lblUploadProgress.Size = new System.Drawing.Size(0, 19);
            this.lblUploadProgress.TabIndex = 7;
            // 
            // lblBindDetail
            // 
            this.lblBindDetail.AccessibleName = "";
            this.lblBindDetail.AutoSize = true;
            this.lblBindDetail.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBindDetail.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.lblBindDetail.Location = new System.Drawing.Point(100, 146);
            this.lblBindDetail.Name = "lblBindDetail";
            this.lblBindDetail.Size = new System.Drawing.Size(0, 19);
            this.lblBindDetail.TabIndex = 6;
            // 
            // lblBindTimeConsuminig
            // 
            this.lblBindTimeConsuminig.AccessibleName = "";
            this.lblBindTimeConsuminig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBindTimeConsuminig.AutoSize = true;
            this.lblBindTimeConsuminig.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBindTimeConsuminig.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.lblBindTimeConsuminig.Location = new System.Drawing.Point(831, 96);
            this.lblBindTimeConsuminig.Name = "lblBindTimeConsuminig";
            this.lblBindTimeConsuminig.Size = new System.Drawing.Size(0, 19);
            this.lblBindTimeConsuminig.TabIndex = 5;
            // 
            // bindProgressBar
            // 
            this.bindProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bindProgressBar.Location = new System.Drawing.Point(100, 120);
            this.bindProgressBar.Name = "bindProgressBar";
            this.bindProgressBar.Size = new System.Drawing.Size(824, 22);
            this.bindProgressBar.TabIndex = 4;
            // 
            // lblAllCount
            // 
            this.lblAllCount.AccessibleName = "";
            this.lblAllCount.AutoSize = true;
            this.lblAllCount.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblAllCount.ForeColor = System.Drawing.Color.FromArgb(22, 42, 52);
            this.lblAllCount.Location = new System.Drawing.Point(100, 54);
            this.lblAllCount.Name = "lblAllCount";
            this.lblAllCount.Size = new System.Drawing.Size(127, 25);
            this.lblAllCount.TabIndex = 3;
            this.lblAllCount.Text = "头像：共{0}个";
            // 
            // lblBindProgress
            // 
            this.lblBindProgress.AccessibleName = "";
            this.lblBindProgress.AutoSize = true;
            this.lblBindProgress.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblBindProgress.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.lblBindProgress.Location = new System.Drawing.Point(100, 97);
            this.lblBindProgress.Name = "lblBindProgress";
            this.lblBindProgress.Size = new System.Drawing.Size(0, 19);
            this.lblBindProgress.TabIndex = 2;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.tableLayoutPanelBottom.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.tableLayoutPanelBottom.ColumnCount = 5;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnCancel, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnBackgroundRun, 3, 1);
            this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 428);
            this.tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(1024, 74);
            this.tableLayoutPanelBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleName = "取消执行";
            this.btnCancel.ActionDescription = null;
            this.btnCancel.ActionName = null;
            this.btnCancel.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(447, 23);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new System.Drawing.Size(1, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消执行";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBackgroundRun
            // 
            this.btnBackgroundRun.AccessibleName = "后台运行";
            this.btnBackgroundRun.ActionDescription = null;
            this.btnBackgroundRun.ActionName = null;
            this.btnBackgroundRun.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
            this.btnBackgroundRun.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBackgroundRun.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackgroundRun.Enabled = false;
            this.btnBackgroundRun.FlatAppearance.BorderSize = 0;
            this.btnBackgroundRun.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBackgroundRun.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBackgroundRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackgroundRun.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBackgroundRun.ForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnBackgroundRun.Location = new System.Drawing.Point(447, 23);
            this.btnBackgroundRun.Margin = new System.Windows.Forms.Padding(0);
            this.btnBackgroundRun.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnBackgroundRun.MouseEnterFont = null;
            this.btnBackgroundRun.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnBackgroundRun.Name = "btnBackgroundRun";
            this.btnBackgroundRun.NotSupportBackgroundImage = null;
            this.btnBackgroundRun.NotSupportFont = null;
            this.btnBackgroundRun.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnBackgroundRun.NotSupportLanClientModel = false;
            this.btnBackgroundRun.NotSupportOfflineModel = false;
            this.btnBackgroundRun.NotSupportPartialClientModel = false;
            this.btnBackgroundRun.Selectable = false;
            this.btnBackgroundRun.Size = new System.Drawing.Size(130, 28);
            this.btnBackgroundRun.TabIndex = 2;
            this.btnBackgroundRun.Text = "后台运行";
            this.btnBackgroundRun.ToolTipText = null;
            this.btnBackgroundRun.UseVisualStyleBackColor = true;
            this.btnBackgroundRun.Click += new System.EventHandler(this.btnBackgroundRun_Click);
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelBottom, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 502);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // timerBind
            // 
            this.timerBind.Interval = 1000;
            this.timerBind.Tick += new System.EventHandler(this.timerBind_Tick);
            // 
            // UcDoImportWork
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcDoImportWork";
            this.Size = new System.Drawing.Size(1024, 502);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelMain;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnBackgroundRun;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanelBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Label lblBindProgress;
        private System.Windows.Forms.Label lblAllCount;
        private System.Windows.Forms.ProgressBar bindProgressBar;
        private System.Windows.Forms.Label lblBindTimeConsuminig;
        private System.Windows.Forms.Label lblBindDetail;
        private System.Windows.Forms.Label lblUploadDetail;
        private System.Windows.Forms.Label lblUploadTimeConsuminig;
        private System.Windows.Forms.ProgressBar uploadProgressBar;
        private System.Windows.Forms.Label lblUploadProgress;
        private System.Windows.Forms.Timer timerBind;
    }
}
