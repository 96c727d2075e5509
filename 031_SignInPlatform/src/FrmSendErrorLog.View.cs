using System;
using System.Windows.Forms;
using SignIn.Common.Extensions;
using SignIn.ViewInterfaces;

namespace SignIn.Platform
{
    /// <summary>
    /// The view side that SignInErrorLogPresenter talks to: dialogs, progress in the form's own progress panel, and
    /// running the presenter's callbacks (SendSuccess) on the UI thread. The dialog has no waiting layer.
    /// </summary>
    public partial class FrmSendErrorLog
    {
        private ToolTip _toolTip;

        public void ShowMessage(string message, string title = "提示")
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowWarning(string warning, string title = "警告")
        {
            MessageBox.Show(this, warning, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowError(string error, string title = "错误")
        {
            MessageBox.Show(this, error, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public DialogResult ShowQuestion(string question, string title = "提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(this, question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }

        public void HandleException(Exception ex)
        {
            this.SafeRunMethod(() => ShowError(ex.Message));
        }

        public void ShowWaiting()
        {
        }

        public bool HasWaitLayer()
        {
            return false;
        }

        void IViewBase.ShowProgress(int progress, string useState, bool showInWaitingLayer)
        {
            ShowProgress(progress, useState);
        }

        public void HideProgress()
        {
        }

        public void HideWaiting()
        {
        }

        public Action<Action> UiInvoke
        {
            get { return action => this.SafeRunMethod(action); }
        }

        public ToolTip DefaultToolTip
        {
            get { return _toolTip ?? (_toolTip = new ToolTip()); }
        }
    }
}
