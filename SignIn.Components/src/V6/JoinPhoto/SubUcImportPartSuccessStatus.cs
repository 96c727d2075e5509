/*
 * Shows the result panel after a photo import where some photos were flagged. It shows how many
 * photos were uploaded and how many may not meet the face sign-in requirements, and it can export
 * the flagged files to an Excel sheet. The constructor stores the count and the flagged files,
 * then builds the controls. OnLoad puts both counts into the labels. The sample link opens a
 * separate form owned by the parent form. The export button writes one row for each flagged file.
 */
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace SignIn.Components.V6.JoinPhoto
{
    /// <summary>
    /// V6导入头像，部分成功状态界面（显示在导入头像窗口）
    /// </summary>
    public class SubUcImportPartSuccessStatus : UserRegion.UcBase
    {
        /// <summary>
        /// 上传成功个数
        /// </summary>
        private readonly int _successCount;

        /// <summary>
        /// 人脸审核失败的文件列表
        /// </summary>
        private readonly Dictionary<FileInfo, string> _faceFailedFiles;

        private IContainer components;
        private RoundPanel roundPanel1;
        private Label lblDetectFailCount;
        private Label label3;
        private Label label2;
        private Label label1;
        private Label lblSuccessCount;
        private PictureBox picIcon;
        private Label lblViewSample;
        private MouseEnterStyleExButton btnExportFaceFailFiles;
        private SaveFileDialog saveFileDialog;

        public SubUcImportPartSuccessStatus(int successCount, Dictionary<FileInfo, string> faceFailedFiles)
        {
            _successCount = successCount;
            // A null dictionary becomes an empty one, so OnLoad and the export loop need no null
            // checks. An empty dictionary shows 0 in the label and exports a sheet with only the
            // header row.
            _faceFailedFiles = faceFailedFiles ?? new Dictionary<FileInfo, string>();
            InitializeComponent();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The labels are filled at load, not in the constructor, so until then they show the
            // designer text with a literal {0}. For example, a successCount of 12 puts 12 in place
            // of {0} in the localized format.
            lblSuccessCount.Text = string.Format(SR.GetResource("已上传头像：{0}个"), _successCount);
            lblDetectFailCount.Text = string.Format(SR.GetResource("其中 {0}个 头像，可能不符合人脸签到要求"), _faceFailedFiles.Count);
        }

        /// <summary>
        /// 查看正确示例
        /// </summary>
        private void lblViewSample_Click(object sender, EventArgs e)
        {
            FrmViewFacePhotoSimple frm = new FrmViewFacePhotoSimple();
            FrmProgress.ShowAnyForm(this.ParentForm, frm);
        }

        /// <summary>
        /// 点击事件
        /// <para>导出上传失败的文件名列表</para>
        /// </summary>
        private void btnExportFaceFailFiles_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The table is named after the chosen file without its extension, so a path ending
                // in list.xls gives a table named list.
                DataTable tb = new DataTable(Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                tb.Columns.Add(SR.GetResource("文件名"));
                tb.Columns.Add(SR.GetResource("失败原因"));

                foreach (var kv in _faceFailedFiles)
                {
                    // The first column gets only FileInfo.Name, without the directory, and the
                    // second gets the dictionary value as the reason text.
                    tb.Rows.Add(kv.Key.Name, kv.Value);
                }

                // The success message comes only after this call returns; if the call throws, it
                // is never shown.
                ExportHelper.ExportDataTableToExcel(tb, saveFileDialog.FileName);
                ShowMessage(SR.GetResource("导出成功！"), "提示");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout also sets the dialog's default file name and its .xls-only filter,
        /// which the export relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.roundPanel1 = new RoundPanel();
            this.btnExportFaceFailFiles = new MouseEnterStyleExButton();
            this.lblViewSample = new Label();
            this.lblDetectFailCount = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lblSuccessCount = new Label();
            this.picIcon = new PictureBox();
            this.saveFileDialog = new SaveFileDialog();
            this.roundPanel1.SuspendLayout();
            ((ISupportInitialize)this.picIcon).BeginInit();
            this.SuspendLayout();
            // roundPanel1
            this.roundPanel1.BackColor = Color.Transparent;
            this.roundPanel1.BorderColor = Color.FromArgb(34, 172, 56);
            this.roundPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.roundPanel1.Controls.Add(this.btnExportFaceFailFiles);
            this.roundPanel1.Controls.Add(this.lblViewSample);
            this.roundPanel1.Controls.Add(this.lblDetectFailCount);
            this.roundPanel1.Controls.Add(this.label3);
            this.roundPanel1.Controls.Add(this.label2);
            this.roundPanel1.Controls.Add(this.label1);
            this.roundPanel1.Controls.Add(this.lblSuccessCount);
            this.roundPanel1.Controls.Add(this.picIcon);
            this.roundPanel1.Curvature = 3;
            this.roundPanel1.Dock = DockStyle.Fill;
            this.roundPanel1.Location = new Point(0, 0);
            this.roundPanel1.Name = "roundPanel1";
            this.roundPanel1.Opacity = 0;
            this.roundPanel1.Selected = false;
            this.roundPanel1.SelectedBorderColor = Color.Empty;
            this.roundPanel1.Size = new Size(822, 185);
            this.roundPanel1.TabIndex = 1;
            // btnExportFaceFailFiles
            this.btnExportFaceFailFiles.AccessibleName = "导出人脸审核失败头像列表";
            this.btnExportFaceFailFiles.ActionDescription = null;
            this.btnExportFaceFailFiles.ActionName = null;
            this.btnExportFaceFailFiles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExportFaceFailFiles.BackgroundImage = Resources.btn_196x28;
            this.btnExportFaceFailFiles.BackgroundImageLayout = ImageLayout.Center;
            this.btnExportFaceFailFiles.Cursor = Cursors.Hand;
            this.btnExportFaceFailFiles.FlatAppearance.BorderSize = 0;
            this.btnExportFaceFailFiles.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnExportFaceFailFiles.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnExportFaceFailFiles.FlatStyle = FlatStyle.Flat;
            this.btnExportFaceFailFiles.Font = new Font("微软雅黑", 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnExportFaceFailFiles.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnExportFaceFailFiles.Location = new Point(598, 25);
            this.btnExportFaceFailFiles.Margin = new Padding(0);
            this.btnExportFaceFailFiles.MouseEnterBackgroundImage = Resources.btn_196x28_over;
            this.btnExportFaceFailFiles.MouseEnterFont = null;
            this.btnExportFaceFailFiles.MouseEnterForeColor = Color.White;
            this.btnExportFaceFailFiles.Name = "btnExportFaceFailFiles";
            this.btnExportFaceFailFiles.NotSupportBackgroundImage = null;
            this.btnExportFaceFailFiles.NotSupportFont = null;
            this.btnExportFaceFailFiles.NotSupportForeColor = Color.Empty;
            this.btnExportFaceFailFiles.NotSupportLanClientModel = false;
            this.btnExportFaceFailFiles.NotSupportOfflineModel = false;
            this.btnExportFaceFailFiles.NotSupportPartialClientModel = false;
            this.btnExportFaceFailFiles.Selectable = false;
            this.btnExportFaceFailFiles.Size = new Size(196, 28);
            this.btnExportFaceFailFiles.TabIndex = 39;
            this.btnExportFaceFailFiles.Text = "导出人脸审核失败头像列表";
            this.btnExportFaceFailFiles.ToolTipText = null;
            this.btnExportFaceFailFiles.UseVisualStyleBackColor = true;
            this.btnExportFaceFailFiles.Click += new EventHandler(this.btnExportFaceFailFiles_Click);
            // lblViewSample
            this.lblViewSample.AccessibleName = "查看正确示例";
            this.lblViewSample.AutoSize = true;
            this.lblViewSample.Cursor = Cursors.Hand;
            this.lblViewSample.Font = new Font("微软雅黑", 10.5f, FontStyle.Underline, GraphicsUnit.Point, 134);
            this.lblViewSample.ForeColor = Color.FromArgb(52, 137, 255);
            this.lblViewSample.Location = new Point(227, 88);
            this.lblViewSample.Name = "lblViewSample";
            this.lblViewSample.Size = new Size(93, 20);
            this.lblViewSample.TabIndex = 38;
            this.lblViewSample.Text = "查看正确示例";
            this.lblViewSample.Click += new EventHandler(this.lblViewSample_Click);
            // lblDetectFailCount
            this.lblDetectFailCount.AccessibleName = "";
            this.lblDetectFailCount.AutoSize = true;
            this.lblDetectFailCount.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblDetectFailCount.ForeColor = Color.FromArgb(22, 42, 52);
            this.lblDetectFailCount.Location = new Point(114, 56);
            this.lblDetectFailCount.Name = "lblDetectFailCount";
            this.lblDetectFailCount.Size = new Size(349, 24);
            this.lblDetectFailCount.TabIndex = 6;
            this.lblDetectFailCount.Text = "其中 {0}个 头像，可能不符合人脸签到要求";
            // label3
            this.label3.AccessibleName = "2.图片不能模糊，图片中光线不能过亮或过暗，图片中的人脸不能太小";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label3.ForeColor = Color.FromArgb(153, 153, 153);
            this.label3.Location = new Point(114, 138);
            this.label3.Name = "label3";
            this.label3.Size = new Size(440, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "2.图片不能模糊，图片中光线不能过亮或过暗，图片中的人脸不能太小";
            // label2
            this.label2.AccessibleName = "1.图片不能是侧面照，并且每个图片中只能有一个人脸";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.ForeColor = Color.FromArgb(153, 153, 153);
            this.label2.Location = new Point(114, 113);
            this.label2.Name = "label2";
            this.label2.Size = new Size(342, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "1.图片不能是侧面照，并且每个图片中只能有一个人脸";
            // label1
            this.label1.AccessibleName = "图片上传要求：";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(153, 153, 153);
            this.label1.Location = new Point(114, 88);
            this.label1.Name = "label1";
            this.label1.Size = new Size(107, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "图片上传要求：";
            // lblSuccessCount
            this.lblSuccessCount.AccessibleName = "";
            this.lblSuccessCount.AutoSize = true;
            this.lblSuccessCount.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblSuccessCount.ForeColor = Color.FromArgb(22, 42, 52);
            this.lblSuccessCount.Location = new Point(113, 29);
            this.lblSuccessCount.Name = "lblSuccessCount";
            this.lblSuccessCount.Size = new Size(159, 24);
            this.lblSuccessCount.TabIndex = 1;
            this.lblSuccessCount.Text = "已上传头像：{0}个";
            // picIcon
            this.picIcon.Image = Resources.icon_ok_green_48x48;
            this.picIcon.Location = new Point(43, 30);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(48, 48);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // saveFileDialog
            this.saveFileDialog.FileName = "人脸审核失败头像列表";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // SubUcImportPartSuccessStatus
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.roundPanel1);
            this.Name = "SubUcImportPartSuccessStatus";
            this.Size = new Size(822, 185);
            this.roundPanel1.ResumeLayout(false);
            this.roundPanel1.PerformLayout();
            ((ISupportInitialize)this.picIcon).EndInit();
            this.ResumeLayout(false);
        }
    }
}
