/*
 * Shows how many photo files failed to upload and lets the user export each failed file's name and
 * failure reason to a spreadsheet path chosen in a save dialog. The constructor keeps the
 * failed-file map, OnLoad puts its count into the label's format text, and the export button
 * builds a two-column DataTable from that same map and passes it to ExportHelper.
 */
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using SignIn.Framework.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.JoinPhoto
{
    public partial class SubUcImportFailStatus : UcBase
    {
        private readonly Dictionary<FileInfo, string> _failedFiles;

        public SubUcImportFailStatus(Dictionary<FileInfo, string> failedFiles)
        {
            // A null map is replaced by an empty one, so OnLoad shows a count of 0 and an export
            // writes only the header columns.
            _failedFiles = failedFiles ?? new Dictionary<FileInfo, string>();
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblInfo.Text = string.Format(SR.GetResource("上传失败的头像：{0}个"), _failedFiles.Count);
        }

        private void btnExportMatchFailFiles_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The table takes the chosen file's name without directory or extension, so
                // "C:\out\list.xls" gives a table named "list".
                DataTable dt = new DataTable(Path.GetFileNameWithoutExtension(saveFileDialog.FileName));

                dt.Columns.Add(SR.GetResource("文件名"));
                dt.Columns.Add(SR.GetResource("失败原因"));

                foreach (KeyValuePair<FileInfo, string> item in _failedFiles)
                {
                    // Only FileInfo.Name is written, not the folder, so two failed files with the
                    // same name in different folders give two identical-looking rows.
                    object[] rowData = new object[] { item.Key.Name, item.Value };
                    dt.Rows.Add(rowData);
                }

                ExportHelper.ExportDataTableToExcel(dt, saveFileDialog.FileName);
                ShowMessage(SR.GetResource("导出成功！"), "提示");
            }
        }
    }
}
