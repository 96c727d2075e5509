/*
 * Builds a fixed-size confirmation dialog centred on its parent, with a message label filling the
 * form and a bottom bar holding Cancel and OK. The buttons' DialogResult values close the form
 * with Cancel or OK. AcceptButton and CancelButton map Enter and Escape to OK and Cancel. The
 * right-to-left flow puts Cancel, added first, at the right edge.
 */
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace SignIn.Components.SubUserRegion
{
    /// <summary>
    /// 停用全部签到点的确认：确定返回 OK
    /// </summary>
    public class FrmStopAllSpotMessage : Form
    {
        public FrmStopAllSpotMessage()
        {
            Text = SR.GetResource("停用全部签到点");
            Size = new Size(380, 170);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            var lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = SR.GetResource("确定要停用全部签到点吗？停用后这些签到点将不能签到。") };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = SR.GetResource("确定"), DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(lblMessage);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
