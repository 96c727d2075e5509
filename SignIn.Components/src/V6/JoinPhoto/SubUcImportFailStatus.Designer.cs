namespace SignIn.Components.V6.JoinPhoto
{
    partial class SubUcImportFailStatus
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
            this.roundPanel1 = new SignIn.Components.BaseControls.RoundPanel();
            this.btnExportMatchFailFiles = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.roundPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // roundPanel1
            // 
            this.roundPanel1.BackColor = System.Drawing.Color.Transparent;
            this.roundPanel1.BorderColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.roundPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundPanel1.Controls.Add(this.btnExportMatchFailFiles);
            this.roundPanel1.Controls.Add(this.label3);
            this.roundPanel1.Controls.Add(this.label2);
            this.roundPanel1.Controls.Add(this.label1);
            this.roundPanel1.Controls.Add(this.lblInfo);
            this.roundPanel1.Controls.Add(this.picIcon);
            this.roundPanel1.Curvature = 3;
            this.roundPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roundPanel1.Location = new System.Drawing.Point(0, 0);
            this.roundPanel1.Name = "roundPanel1";
            this.roundPanel1.Opacity = 0;
            this.roundPanel1.Selected = false;
            this.roundPanel1.SelectedBorderColor = System.Drawing.Color.Empty;
            this.roundPanel1.Size = new System.Drawing.Size(822, 185);
            this.roundPanel1.TabIndex = 0;
            // 
            // btnExportMatchFailFiles
            // 
            this.btnExportMatchFailFiles.AccessibleName = "导出上传失败头像列表";
            this.btnExportMatchFailFiles.ActionDescription = null;
            this.btnExportMatchFailFiles.ActionName = null;
            this.btnExportMatchFailFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportMatchFailFiles.BackgroundImage = global::SignIn.Components.Properties.Resources.btn_172x28;
            this.btnExportMatchFailFiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExportMatchFailFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportMatchFailFiles.FlatAppearance.BorderSize = 0;
            this.btnExportMatchFailFiles.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportMatchFailFiles.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportMatchFailFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportMatchFailFiles.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportMatchFailFiles.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExportMatchFailFiles.Location = new System.Drawing.Point(624, 44);
            this.btnExportMatchFailFiles.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportMatchFailFiles.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.btn_172x28_over;
            this.btnExportMatchFailFiles.MouseEnterFont = null;
            this.btnExportMatchFailFiles.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnExportMatchFailFiles.Name = "btnExportMatchFailFiles";
            this.btnExportMatchFailFiles.NotSupportBackgroundImage = null;
            this.btnExportMatchFailFiles.NotSupportFont = null;
            this.btnExportMatchFailFiles.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnExportMatchFailFiles.NotSupportLanClientModel = false;
            this.btnExportMatchFailFiles.NotSupportOfflineModel = false;
            this.btnExportMatchFailFiles.NotSupportPartialClientModel = false;
            this.btnExportMatchFailFiles.Selectable = false;
            this.btnExportMatchFailFiles.Size = new System.Drawing.Size(172, 28);
            this.btnExportMatchFailFiles.TabIndex = 5;
            this.btnExportMatchFailFiles.Text = "导出上传失败头像列表";
            this.btnExportMatchFailFiles.ToolTipText = null;
            this.btnExportMatchFailFiles.UseVisualStyleBackColor = true;
            this.btnExportMatchFailFiles.Click += new System.EventHandler(this.btnExportMatchFailFiles_Click);
            // 
            // label3
            // 
            this.label3.AccessibleName = "2.不能有重复的图片文件名";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.label3.Location = new System.Drawing.Point(114, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(174, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "2.不能有重复的图片文件名";
            // 
            // label2
            // 
            this.label2.AccessibleName = "1.每个图片大小不超过1MB,图片格式支持jpg和png";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.label2.Location = new System.Drawing.Point(114, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "1.每个图片大小不超过1MB,图片格式支持jpg和png";
            // 
            // label1
            // 
            this.label1.AccessibleName = "图片上传要求：";
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.label1.Location = new System.Drawing.Point(114, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "图片上传要求：";
            // 
            // lblInfo
            // 
            this.lblInfo.AccessibleName = "";
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(22, 42, 52);
            this.lblInfo.Location = new System.Drawing.Point(113, 40);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(218, 27);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "上传失败的头像：{0}个";
            // 
            // picIcon
            // 
            this.picIcon.Image = global::SignIn.Components.Properties.Resources.icon_warn_red_48x48;
            this.picIcon.Location = new System.Drawing.Point(43, 30);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(48, 48);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.FileName = "失败头像列表";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // 
            // SubUcImportFailStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.roundPanel1);
            this.Name = "SubUcImportFailStatus";
            this.Size = new System.Drawing.Size(822, 185);
            this.roundPanel1.ResumeLayout(false);
            this.roundPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private SignIn.Components.BaseControls.RoundPanel roundPanel1;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExportMatchFailFiles;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
