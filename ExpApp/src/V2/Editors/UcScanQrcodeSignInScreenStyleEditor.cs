using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ExpApp.Classes;

namespace ExpApp.V2.Editors
{
    /// <summary>
    /// Style editor of the QR-scan sign-in screen (section "ScanQrcodeSignInSrc"): a notice line, a close button
    /// and a hidden box that takes the scanner's keystrokes; Enter hands the code to DoSignIn.
    /// </summary>
    public class UcScanQrcodeSignInScreenStyleEditor : UcScreenStyleEditor
    {
        private readonly Label _lblMessage = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 80, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent, Font = new Font("微软雅黑", 24f) };
        private readonly Button _btnClose = new Button { Text = "返回", Size = new Size(115, 60), FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
        private readonly TextBox _tbCode = new TextBox { Width = 10 };
        private readonly Timer _timerFocus = new Timer { Interval = 200 };

        public UcScanQrcodeSignInScreenStyleEditor()
        {
        }

        public UcScanQrcodeSignInScreenStyleEditor(StyleManager manager, IList<string> fields = null)
            : base("ScanQrcodeSignInSrc", manager, fields)
        {
            _btnClose.Click += (s, e) => DoClose();
            _tbCode.KeyPress += TbCode_KeyPress;
            _timerFocus.Tick += (s, e) =>
            {
                if (!_tbCode.Focused) _tbCode.Focus(); else _timerFocus.Enabled = false;
            };
            Controls.Add(_tbCode);
            Controls.Add(_lblMessage);
            Controls.Add(_btnClose);
            _lblMessage.BringToFront();
            _btnClose.BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _btnClose.Location = new Point(Width - _btnClose.Width - 20, Height - _btnClose.Height - 20);
            _tbCode.Location = new Point(Width, Height);
        }

        /// <summary>
        /// Keeps the hidden box focused (retried every 200 ms until it holds the focus).
        /// </summary>
        protected void StartAutoFoucsTimer()
        {
            _tbCode.Focus();
            _timerFocus.Enabled = true;
        }

        private void TbCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && !string.IsNullOrEmpty(_tbCode.Text.Trim()))
            {
                var code = _tbCode.Text.Trim();
                _tbCode.Text = "";
                DoSignIn(code);
            }
        }

        /// <summary>
        /// Receives only a non-empty code. In the editor this does nothing.
        /// </summary>
        protected virtual void DoSignIn(string code)
        {
        }

        /// <summary>
        /// In the editor this does nothing; the view goes back to the previous screen.
        /// </summary>
        protected virtual void DoClose()
        {
        }

        /// <summary>
        /// Shows the notice text and colour kept under noticeType in the event's settings.
        /// </summary>
        protected virtual void LoadNotice(string noticeType)
        {
            _lblMessage.Text = GetIniMessage(noticeType);
            _lblMessage.ForeColor = GetIniMessageForeColor(noticeType);
        }

        public override void ShowRealInfo(string newText)
        {
            base.ShowRealInfo(newText);
            LoadNotice(string.IsNullOrEmpty(newText) ? "txtSmtitle" : newText);
            StartAutoFoucsTimer();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timerFocus.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
