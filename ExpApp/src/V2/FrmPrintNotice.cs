using System.Drawing;
using System.Windows.Forms;

namespace ExpApp.V2
{
    /// <summary>
    /// Asks the participant to confirm printing the badge (OK prints, Cancel goes on without printing).
    /// </summary>
    public class FrmPrintNotice : Form
    {
        public FrmPrintNotice()
        {
            Text = "打印";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Size = new Size(400, 180);
            var label = new Label { Text = "是否打印胸卡？", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 14f) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            // Enter confirms printing and Esc cancels; ShowDialog returns OK or Cancel
            // accordingly.
            var btnOk = new Button { Text = "打印", DialogResult = DialogResult.OK };
            // With right-to-left flow, the first-added Cancel sits at the right edge and Print
            // sits to its left.
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(label);
            Controls.Add(buttons);
        }
    }
}
