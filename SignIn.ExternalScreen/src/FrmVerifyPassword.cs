using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    /// <summary>
    /// 验证密码：维护签到点信息前，输入签到程序的密码，由主程序（QDService verifypassword）验证；
    /// 只有验证通过才返回 DialogResult.OK。
    /// </summary>
    public class FrmVerifyPassword : Form
    {
        private readonly TextBox txtPassword;
        private readonly Label lblMessage;

        public FrmVerifyPassword()
        {
            Text = SR.GetResource("验证密码");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 150);

            var lblTitle = new Label { Text = SR.GetResource("请输入密码："), Location = new Point(20, 20), AutoSize = true };
            // UseSystemPasswordChar masks the input.
            txtPassword = new TextBox { Location = new Point(20, 45), Width = 320, UseSystemPasswordChar = true };
            lblMessage = new Label { Location = new Point(20, 75), Width = 320, ForeColor = Color.Red };
            // No DialogResult is set on OK, so the dialog stays open on a wrong password. Only the
            // handler sets OK.
            var btnOK = new Button { Text = SR.GetResource("确定"), Location = new Point(180, 105), Width = 75 };
            // Cancel carries its own DialogResult, so it closes the dialog without a handler.
            var btnCancel = new Button { Text = SR.GetResource("取消"), Location = new Point(265, 105), Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lblTitle, txtPassword, lblMessage, btnOK, btnCancel });
            // Enter goes through btnOK_Click, so the same checks run.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty entry is refused before QDServiceHelper is called.
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                lblMessage.Text = SR.GetResource("密码不能为空！");
                return;
            }
            if (QDServiceHelper.VerifyPassword(txtPassword.Text))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                lblMessage.Text = SR.GetResource("密码错误！");
                // Selecting the text makes the next typing replace the wrong password.
                txtPassword.SelectAll();
                txtPassword.Focus();
            }
        }
    }
}
