/*
 * A fixed-size modal dialog that reports a problem with the user's status. It shows a message
 * above a confirm button, which closes the dialog with OK, and a Close button, which closes it
 * with Cancel. When isErrorFormTimer is true, the dialog cannot be dismissed: the title-bar box
 * and the Close button are hidden, and Escape has no cancel button, so confirming is the only way
 * out.
 */
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components
{
    /// <summary>
    /// 用户状态异常（被停用、需升级、密码过简单、登录超时等）的提示框：确认按钮返回 OK，关闭返回 Cancel
    /// </summary>
    public class FrmBadUserStatus : Form
    {
        private readonly Label lblMessage;
        private readonly Button btnConfirm;
        private readonly Button btnClose;

        /// <param name="message">提示内容</param>
        /// <param name="isErrorFormTimer">公司已停用：不可关闭，只能确认</param>
        /// <param name="confirmText">确认按钮的文字</param>
        /// <param name="presenter">主界面的 Presenter（可为 null）</param>
        public FrmBadUserStatus(string message, bool isErrorFormTimer, string confirmText, ContainerPresenter presenter)
        {
            Presenter = presenter;
            Text = SR.GetResource("提示");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 170);
            // With ControlBox false there is no title-bar close button either.
            ControlBox = !isErrorFormTimer;
            lblMessage = new Label { Text = message, Dock = DockStyle.Top, Height = 110, TextAlign = ContentAlignment.MiddleCenter, Padding = new Padding(12) };
            // Alone, the 110-wide button sits at 155, centred in the 420-wide client
            // ((420-110)/2). Paired, the buttons span 90–200 and 220–330, leaving a 90-pixel
            // margin on each side.
            btnConfirm = new Button { Text = confirmText, DialogResult = DialogResult.OK, Size = new Size(110, 32), Location = new Point(isErrorFormTimer ? 155 : 90, 122) };
            btnClose = new Button { Text = SR.GetResource("关闭"), DialogResult = DialogResult.Cancel, Size = new Size(110, 32), Location = new Point(220, 122), Visible = !isErrorFormTimer };
            Controls.Add(btnClose);
            Controls.Add(btnConfirm);
            Controls.Add(lblMessage);
            AcceptButton = btnConfirm;
            // Escape maps to Close only when closing is allowed.
            if (!isErrorFormTimer) CancelButton = btnClose;
        }

        /// <summary>
        /// Kept for the caller that handles the result; it may be null.
        /// </summary>
        public ContainerPresenter Presenter { get; private set; }
    }
}
