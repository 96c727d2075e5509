/*
 * Builds the login dialog in code and hands the work to UserLoginPresenter, which reads and fills
 * the form through the IUserLoginView members and reports back through OnLoginCompleted. On
 * success DialogResult becomes OK, which closes a modally shown form; a failure shows the message
 * and leaves the form open for another try. In self-service machine mode the form also shows a
 * read-only auth code box and opens the sign-machine window when it is shown. Only AuthAccessCode
 * is set through UiInvoke, unlike the other properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.EventArgs;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn
{
    /// <summary>
    /// 登录窗体：账号（或签到点账号）和密码登录，由 UserLoginPresenter 驱动；
    /// 自助签到机模式下显示授权码，授权码登录由签到机通过局域网服务（QDService.LoginSignMachine）完成。
    /// 登录成功后以 DialogResult.OK 关闭。
    /// </summary>
    public class FrmLogin : RoundForm, IUserLoginView
    {
        private readonly TextBox _txtLoginId = new TextBox { Left = 110, Top = 30, Width = 220 };
        private readonly TextBox _txtPassword = new TextBox { Left = 110, Top = 65, Width = 220, UseSystemPasswordChar = true };
        private readonly TextBox _txtAuthCode = new TextBox { Left = 110, Top = 100, Width = 220, ReadOnly = true };
        private readonly CheckBox _chkAutoLogin = new CheckBox { Left = 110, Top = 135, Width = 220, Text = SR.GetResource("自动登录") };
        private readonly Button _btnLogin = new Button { Left = 110, Top = 170, Width = 100, Text = SR.GetResource("登录") };
        private readonly UserLoginPresenter _presenter;
        private IList<CLLoginLog> _autoCompletedSource;

        public FrmLogin()
        {
            Text = SR.GetResource("登录");
            ClientSize = new Size(380, 220);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Controls.Add(new Label { Left = 20, Top = 33, Width = 90, Text = SR.GetResource("账号") });
            Controls.Add(new Label { Left = 20, Top = 68, Width = 90, Text = SR.GetResource("密码") });
            Controls.AddRange(new Control[] { _txtLoginId, _txtPassword, _chkAutoLogin, _btnLogin });
            if (ApplicationFramework.IsWorkingBySelfServiceMachine)
            {
                Controls.Add(new Label { Left = 20, Top = 103, Width = 90, Text = SR.GetResource("授权码") });
                Controls.Add(_txtAuthCode);
                // 授权码在自助签到机上输入：登录窗体显示时启动它
                Shown += (s, e) => Components.FrmMain.OpenSignMachine();
            }
            // Enter in any box presses the login button, which goes through DoLogin below.
            AcceptButton = _btnLogin;
            _btnLogin.Click += (s, e) => DoLogin();
            // The presenter is created after every control exists. The handler is attached before
            // InitView, so a completion raised during InitView is not missed.
            _presenter = new UserLoginPresenter(this);
            _presenter.OnLoginCompleted += LoginCompleted;
            _presenter.InitView();
        }

        private void LoginCompleted(object sender, LoginCompletedEventArgs e)
        {
            if (e.LoginSucessed)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            ShowError(e.LoginResultMessage);
        }

        #region IUserLoginView

        /// <summary>
        /// The login id is trimmed on read, so " user01 " is submitted as "user01". The password is
        /// read exactly as typed.
        /// </summary>
        public string LoginId { get { return _txtLoginId.Text.Trim(); } set { _txtLoginId.Text = value; } }

        public string Password { get { return _txtPassword.Text; } set { _txtPassword.Text = value; } }

        public string AuthAccessCode { get { return _txtAuthCode.Text; } set { UiInvoke(() => _txtAuthCode.Text = value); } }

        public bool IsAutoLogin { get { return _chkAutoLogin.Checked; } set { _chkAutoLogin.Checked = value; } }

        public void DoLogin()
        {
            // The button is re-enabled in finally even when the presenter throws, so a failed
            // attempt never leaves it disabled.
            _btnLogin.Enabled = false;
            try
            {
                _presenter.DoLogin();
            }
            finally
            {
                _btnLogin.Enabled = true;
            }
        }

        public IList<CLLoginLog> AutoCompletedSource
        {
            get { return _autoCompletedSource; }
            set
            {
                _autoCompletedSource = value;
                // Each assignment rebuilds the suggestions from the UserName of every log. Null
                // gives an empty list, and duplicate names are kept as they come.
                var ids = new AutoCompleteStringCollection();
                if (value != null) foreach (var log in value) ids.Add(log.UserName);
                _txtLoginId.AutoCompleteCustomSource = ids;
                _txtLoginId.AutoCompleteSource = AutoCompleteSource.CustomSource;
                _txtLoginId.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        #endregion
    }
}
