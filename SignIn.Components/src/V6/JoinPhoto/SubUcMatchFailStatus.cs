/*
 * Shows the result panel when imported photos fail matching. It shows how many files were
 * rejected, lists the upload rules, and can export each rejected file and its reason to an Excel
 * sheet. The constructor stores the failed files before building the controls, and OnLoad formats
 * the count into the label. The export handler builds a two-column table from the same dictionary
 * and hands it to ExportHelper.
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
using System.IO;
using System.Windows.Forms;

namespace SignIn.Components.V6.JoinPhoto
{
    /// <summary>
    /// 导入头像界面，匹配全部失败时的状态
    /// </summary>
    public class SubUcMatchFailStatus : UserRegion.UcBase
    {
        private readonly Dictionary<FileInfo, string> _verifyFailedFiles;
        private IContainer components;
        private RoundPanel roundPanel1;
        private PictureBox picIcon;
        private Label lblInfo;
        private Label label1;
        private Label label2;
        private Label label3;
        private MouseEnterStyleExButton btnExportMatchFailFiles;
        private SaveFileDialog saveFileDialog;

        public SubUcMatchFailStatus(Dictionary<FileInfo, string> failedFiles)
        {
            // A null argument becomes an empty dictionary, so the count shows 0 and the export
            // writes only the header row.
            _verifyFailedFiles = failedFiles ?? new Dictionary<FileInfo, string>();
            InitializeComponent();
        }

        /// <summary>
        /// 当加载时
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The count is the number of dictionary entries, so three failed files put 3 in place
            // of {0}.
            lblInfo.Text = string.Format(SR.GetResource("{0}个 头像不符合要求，无法上传"), _verifyFailedFiles.Count);
        }

        /// <summary>
        /// 点击事件
        /// <para>导出匹配失败的文件名列表</para>
        /// </summary>
        private void btnExportMatchFailFiles_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The table name is the chosen file name without its extension.
                DataTable tb = new DataTable(Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                tb.Columns.Add(SR.GetResource("文件名"));
                tb.Columns.Add(SR.GetResource("失败原因"));

                foreach (var kv in _verifyFailedFiles)
                {
                    // Each entry becomes one row holding the bare file name and its failure
                    // reason; the order follows the dictionary's enumeration.
                    tb.Rows.Add(kv.Key.Name, kv.Value);
                }

                // The confirmation appears only if the export call returns without throwing.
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
        /// This layout uses a red border and a warning icon, and sets the dialog's default name and
        /// .xls filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.roundPanel1 = new RoundPanel();
            this.btnExportMatchFailFiles = new MouseEnterStyleExButton();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lblInfo = new Label();
            this.picIcon = new PictureBox();
            this.saveFileDialog = new SaveFileDialog();
            this.roundPanel1.SuspendLayout();
            ((ISupportInitialize)this.picIcon).BeginInit();
            this.SuspendLayout();
            // roundPanel1
            this.roundPanel1.BackColor = Color.Transparent;
            this.roundPanel1.BorderColor = Color.FromArgb(228, 45, 45);
            this.roundPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.roundPanel1.Controls.Add(this.btnExportMatchFailFiles);
            this.roundPanel1.Controls.Add(this.label3);
            this.roundPanel1.Controls.Add(this.label2);
            this.roundPanel1.Controls.Add(this.label1);
            this.roundPanel1.Controls.Add(this.lblInfo);
            this.roundPanel1.Controls.Add(this.picIcon);
            this.roundPanel1.Curvature = 3;
            this.roundPanel1.Dock = DockStyle.Fill;
            this.roundPanel1.Location = new Point(0, 0);
            this.roundPanel1.Name = "roundPanel1";
            this.roundPanel1.Opacity = 0;
            this.roundPanel1.Selected = false;
            this.roundPanel1.SelectedBorderColor = Color.Empty;
            this.roundPanel1.Size = new Size(822, 185);
            this.roundPanel1.TabIndex = 0;
            // btnExportMatchFailFiles
            this.btnExportMatchFailFiles.AccessibleName = "导出失败头像列表";
            this.btnExportMatchFailFiles.ActionDescription = null;
            this.btnExportMatchFailFiles.ActionName = null;
            this.btnExportMatchFailFiles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExportMatchFailFiles.BackgroundImage = Resources.btn_172x28;
            this.btnExportMatchFailFiles.BackgroundImageLayout = ImageLayout.Center;
            this.btnExportMatchFailFiles.Cursor = Cursors.Hand;
            this.btnExportMatchFailFiles.FlatAppearance.BorderSize = 0;
            this.btnExportMatchFailFiles.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnExportMatchFailFiles.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnExportMatchFailFiles.FlatStyle = FlatStyle.Flat;
            this.btnExportMatchFailFiles.Font = new Font("微软雅黑", 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnExportMatchFailFiles.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnExportMatchFailFiles.Location = new Point(624, 44);
            this.btnExportMatchFailFiles.Margin = new Padding(0);
            this.btnExportMatchFailFiles.MouseEnterBackgroundImage = Resources.btn_172x28_over;
            this.btnExportMatchFailFiles.MouseEnterFont = null;
            this.btnExportMatchFailFiles.MouseEnterForeColor = Color.White;
            this.btnExportMatchFailFiles.Name = "btnExportMatchFailFiles";
            this.btnExportMatchFailFiles.NotSupportBackgroundImage = null;
            this.btnExportMatchFailFiles.NotSupportFont = null;
            this.btnExportMatchFailFiles.NotSupportForeColor = Color.Empty;
            this.btnExportMatchFailFiles.NotSupportLanClientModel = false;
            this.btnExportMatchFailFiles.NotSupportOfflineModel = false;
            this.btnExportMatchFailFiles.NotSupportPartialClientModel = false;
            this.btnExportMatchFailFiles.Selectable = false;
            this.btnExportMatchFailFiles.Size = new Size(172, 28);
            this.btnExportMatchFailFiles.TabIndex = 5;
            this.btnExportMatchFailFiles.Text = "导出失败头像列表";
            this.btnExportMatchFailFiles.ToolTipText = null;
            this.btnExportMatchFailFiles.UseVisualStyleBackColor = true;
            this.btnExportMatchFailFiles.Click += new EventHandler(this.btnExportMatchFailFiles_Click);
            // label3
            this.label3.AccessibleName = "2.不能有重复的图片文件名";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label3.ForeColor = Color.FromArgb(153, 153, 153);
            this.label3.Location = new Point(114, 122);
            this.label3.Name = "label3";
            this.label3.Size = new Size(174, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "2.不能有重复的图片文件名";
            // label2
            this.label2.AccessibleName = "1.每个图片大小不超过1MB,图片格式支持jpg和png";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.ForeColor = Color.FromArgb(153, 153, 153);
            this.label2.Location = new Point(114, 97);
            this.label2.Name = "label2";
            this.label2.Size = new Size(327, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "1.每个图片大小不超过1MB,图片格式支持jpg和png";
            // label1
            this.label1.AccessibleName = "图片上传要求：";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(153, 153, 153);
            this.label1.Location = new Point(114, 72);
            this.label1.Name = "label1";
            this.label1.Size = new Size(107, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "图片上传要求：";
            // lblInfo
            this.lblInfo.AccessibleName = "{0}个 头像不符合要求，无法上传";
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new Font("微软雅黑", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = Color.FromArgb(22, 42, 52);
            this.lblInfo.Location = new Point(113, 40);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(304, 27);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "{0}个 头像不符合要求，无法上传";
            // picIcon
            this.picIcon.Image = Resources.icon_warn_red_48x48;
            this.picIcon.Location = new Point(43, 30);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(48, 48);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // saveFileDialog
            this.saveFileDialog.FileName = "失败头像列表";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // SubUcMatchFailStatus
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.roundPanel1);
            this.Name = "SubUcMatchFailStatus";
            this.Size = new Size(822, 185);
            this.roundPanel1.ResumeLayout(false);
            this.roundPanel1.PerformLayout();
            ((ISupportInitialize)this.picIcon).EndInit();
            this.ResumeLayout(false);
        }
    }
}
