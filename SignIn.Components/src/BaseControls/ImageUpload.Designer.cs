using SignIn.Components.Properties;
using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    partial class ImageUpload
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
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pic = new System.Windows.Forms.PictureBox();
            this.lblClear = new System.Windows.Forms.Label();
            this.tbPath = new TipTextBox();
            this.btnPhotograph = new MouseEnterStyleExButton();
            this.btnUploadPhoto = new MouseEnterStyleExButton();
            this.lblCut = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = SR.GetResource("图片文件|*.jpg;*.jpeg;*.png");
            // 
            // pic
            // 
            this.pic.BackColor = System.Drawing.Color.Transparent;
            this.pic.BackgroundImage = Resources.SignIn_NotPhoto;
            this.pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pic.Location = new System.Drawing.Point(2, 2);
            this.pic.Margin = new System.Windows.Forms.Padding(0);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(95, 95);
            this.pic.TabIndex = 0;
            this.pic.TabStop = false;
            this.pic.Click += new System.EventHandler(this.pic_Click);
            // 
            // lblClear
            // 
            this.lblClear.AutoSize = true;
            this.lblClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClear.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblClear.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblClear.Location = new System.Drawing.Point(217, 76);
            this.lblClear.Name = "lblClear";
            this.lblClear.Size = new System.Drawing.Size(32, 17);
            this.lblClear.TabIndex = 11;
            this.lblClear.Text = SR.GetResource("清除");
            this.lblClear.AccessibleName = "清除";
            this.lblClear.Click += new System.EventHandler(this.lblClear_Click);
            // 
            // tbPath
            // 
            this.tbPath.BackColor = System.Drawing.Color.White;
            this.tbPath.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbPath.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbPath.Location = new System.Drawing.Point(117, 74);
            this.tbPath.Margin = new System.Windows.Forms.Padding(0);
            this.tbPath.Name = "tbPath";
            this.tbPath.ReadOnly = true;
            this.tbPath.ShowBorder = false;
            this.tbPath.Size = new System.Drawing.Size(97, 23);
            this.tbPath.TabIndex = 10;
            this.tbPath.TipColor = System.Drawing.SystemColors.Highlight;
            this.tbPath.TipFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPath.TipText = "";
            // 
            // btnPhotograph
            // 
            this.btnPhotograph.ActionDescription = null;
            this.btnPhotograph.ActionName = null;
            this.btnPhotograph.BackgroundImage = Resources.bg_btn2;
            this.btnPhotograph.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPhotograph.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPhotograph.FlatAppearance.BorderSize = 0;
            this.btnPhotograph.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPhotograph.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPhotograph.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPhotograph.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPhotograph.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnPhotograph.Location = new System.Drawing.Point(115, 38);
            this.btnPhotograph.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnPhotograph.MouseEnterFont = null;
            this.btnPhotograph.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnPhotograph.Name = "btnPhotograph";
            this.btnPhotograph.NotSupportBackgroundImage = null;
            this.btnPhotograph.NotSupportFont = null;
            this.btnPhotograph.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnPhotograph.NotSupportLanClientModel = false;
            this.btnPhotograph.NotSupportOfflineModel = false;
            this.btnPhotograph.NotSupportPartialClientModel = false;
            this.btnPhotograph.Selectable = false;
            this.btnPhotograph.Size = new System.Drawing.Size(130, 28);
            this.btnPhotograph.TabIndex = 9;
            this.btnPhotograph.Text = SR.GetResource("拍摄头像");
            this.btnPhotograph.AccessibleName = "拍摄头像";
            this.btnPhotograph.ToolTipText = null;
            this.btnPhotograph.UseVisualStyleBackColor = true;
            this.btnPhotograph.Click += new System.EventHandler(this.btnPhotograph_Click);
            // 
            // btnUploadPhoto
            // 
            this.btnUploadPhoto.ActionDescription = null;
            this.btnUploadPhoto.ActionName = null;
            this.btnUploadPhoto.BackgroundImage = Resources.bg_btn2;
            this.btnUploadPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUploadPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUploadPhoto.FlatAppearance.BorderSize = 0;
            this.btnUploadPhoto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUploadPhoto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUploadPhoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUploadPhoto.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnUploadPhoto.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnUploadPhoto.Location = new System.Drawing.Point(115, 2);
            this.btnUploadPhoto.MouseEnterBackgroundImage = Resources.bg_btn2_mouseover;
            this.btnUploadPhoto.MouseEnterFont = null;
            this.btnUploadPhoto.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnUploadPhoto.Name = "btnUploadPhoto";
            this.btnUploadPhoto.NotSupportBackgroundImage = null;
            this.btnUploadPhoto.NotSupportFont = null;
            this.btnUploadPhoto.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnUploadPhoto.NotSupportLanClientModel = false;
            this.btnUploadPhoto.NotSupportOfflineModel = false;
            this.btnUploadPhoto.NotSupportPartialClientModel = false;
            this.btnUploadPhoto.Selectable = false;
            this.btnUploadPhoto.Size = new System.Drawing.Size(130, 28);
            this.btnUploadPhoto.TabIndex = 8;
            this.btnUploadPhoto.Text = SR.GetResource("上传头像");
            this.btnUploadPhoto.AccessibleName = "上传头像";
            this.btnUploadPhoto.ToolTipText = null;
            this.btnUploadPhoto.UseVisualStyleBackColor = true;
            this.btnUploadPhoto.Click += new System.EventHandler(this.btnUploadPhoto_Click);
            // 
            // lblCut
            // 
            this.lblCut.AutoSize = true;
            this.lblCut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCut.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCut.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblCut.Location = new System.Drawing.Point(252, 76);
            this.lblCut.Name = "lblCut";
            this.lblCut.Size = new System.Drawing.Size(32, 17);
            this.lblCut.TabIndex = 12;
            this.lblCut.Text = SR.GetResource("裁剪");
            this.lblCut.AccessibleName = "裁剪";
            this.lblCut.Click += new System.EventHandler(this.lblCut_Click);
            // 
            // ImageUpload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblCut);
            this.Controls.Add(this.lblClear);
            this.Controls.Add(this.tbPath);
            this.Controls.Add(this.btnPhotograph);
            this.Controls.Add(this.btnUploadPhoto);
            this.Controls.Add(this.pic);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ImageUpload";
            this.Size = new System.Drawing.Size(285, 100);
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pic;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private MouseEnterStyleExButton btnPhotograph;
        private MouseEnterStyleExButton btnUploadPhoto;
        private TipTextBox tbPath;
        private System.Windows.Forms.Label lblClear;
        private System.Windows.Forms.Label lblCut;
    }
}
