/*
 * Asks the operator to confirm that a guest paid offline and lets them type an optional remark. In
 * this fixed modal dialog, Enter or the OK button returns OK and Esc or Cancel returns Cancel,
 * after which the caller reads Remark.
 */
using SignIn.Framework.Resource;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SignInRegion
{
    /// <summary>
    /// 确认线下收款：可填写备注；确定返回 OK
    /// </summary>
    public class FrmJoinOfflinePayConfirm : Form
    {
        private readonly TextBox tbRemark;

        public FrmJoinOfflinePayConfirm()
        {
            Text = SR.GetResource("确认收款");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 190);
            var lbl = new Label { Text = SR.GetResource("确认该来宾已线下付款？备注："), Location = new Point(12, 12), AutoSize = true };
            tbRemark = new TextBox { Location = new Point(12, 38), Size = new Size(356, 90), Multiline = true };
            var btnOk = new Button { Text = SR.GetResource("确定"), DialogResult = DialogResult.OK, Location = new Point(170, 146), Size = new Size(95, 30) };
            var btnCancel = new Button { Text = SR.GetResource("取消"), DialogResult = DialogResult.Cancel, Location = new Point(273, 146), Size = new Size(95, 30) };
            Controls.AddRange(new Control[] { lbl, tbRemark, btnOk, btnCancel });
            // With the remark box's default AcceptsReturn off, Enter inside the multiline box
            // triggers OK instead of adding a line.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Trimmed on every read, so a remark of only spaces comes back as an empty string.
        /// </summary>
        public string Remark { get { return tbRemark.Text.Trim(); } }
    }
}
