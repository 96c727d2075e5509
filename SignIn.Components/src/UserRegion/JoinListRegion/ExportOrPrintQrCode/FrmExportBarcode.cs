// FrmExportBarcode: the barcode export dialog UcConfigQrCode opens (missing in the first commit), in its plainest form:
// the target folder and the barcode's width and height; OK hands them back.
using SignIn.Entity;
using SignIn.Framework.Resource;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.ExportOrPrintQrCode
{
    public class FrmExportBarcode : Form
    {
        private readonly TextBox _tbPath = new TextBox { Location = new Point(90, 20), Width = 200 };
        /// <summary>
        /// Width is limited to 50–2000 and starts at 300; BarcodeWidth casts the decimal value to
        /// int.
        /// </summary>
        private readonly NumericUpDown _nudWidth = new NumericUpDown { Location = new Point(90, 55), Maximum = 2000, Minimum = 50, Value = 300 };
        /// <summary>
        /// Height is limited to 20–2000 and starts at 100.
        /// </summary>
        private readonly NumericUpDown _nudHeight = new NumericUpDown { Location = new Point(90, 90), Maximum = 2000, Minimum = 20, Value = 100 };

        /// <summary>
        /// Style is only stored and handed back through the Style property; the dialog's own
        /// controls never use it.
        /// </summary>
        public FrmExportBarcode(QrCodeStyle style)
        {
            Style = style;
            Text = SR.GetResource("导出条码");
            ClientSize = new Size(400, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            Controls.Add(new Label { Text = SR.GetResource("导出目录"), Location = new Point(15, 23), AutoSize = true });
            Controls.Add(new Label { Text = SR.GetResource("条码宽度"), Location = new Point(15, 58), AutoSize = true });
            Controls.Add(new Label { Text = SR.GetResource("条码高度"), Location = new Point(15, 93), AutoSize = true });
            Controls.Add(_tbPath);
            Controls.Add(_nudWidth);
            Controls.Add(_nudHeight);
            var btnBrowse = new Button { Text = "...", Location = new Point(300, 18), Width = 40 };
            btnBrowse.Click += (s, e) =>
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    // Only a confirmed browse overwrites the text box; cancelling keeps whatever
                    // was typed.
                    if (dialog.ShowDialog(this) == DialogResult.OK) _tbPath.Text = dialog.SelectedPath;
                }
            };
            // The button has no DialogResult of its own, so the click handler alone decides
            // whether the dialog closes.
            var btnOk = new Button { Text = SR.GetResource("导出"), AccessibleName = "导出", Location = new Point(200, 130) };
            btnOk.Click += (s, e) =>
            {
                // The dialog closes with OK only when the trimmed path names an existing folder.
                // An empty or missing path shows the warning and leaves DialogResult unset, so the
                // dialog stays open.
                if (!Directory.Exists(ExportPath))
                {
                    MessageBox.Show(this, SR.GetResource("请选择一个有效的导出目录！"), SR.GetResource("警告"));
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel, Location = new Point(290, 130) };
            Controls.Add(btnBrowse);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            // Escape maps to Cancel; no AcceptButton is set, so Enter does not start an export.
            CancelButton = btnCancel;
        }

        public QrCodeStyle Style { get; private set; }

        /// <summary>
        /// Trimmed so spaces around a typed path do not make the Directory.Exists check fail.
        /// </summary>
        public string ExportPath { get { return _tbPath.Text.Trim(); } }

        public int BarcodeWidth { get { return (int)_nudWidth.Value; } }

        public int BarcodeHeight { get { return (int)_nudHeight.Value; } }
    }
}
