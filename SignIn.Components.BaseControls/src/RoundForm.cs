using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SignIn.Common.Extensions;
using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 圆角无边框窗体（对话框的基类）。
    /// </summary>
    public class RoundForm : Form
    {
        private const int Radius = 6;

        public RoundForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// 显示进度（由需要显示进度的子窗体重写）
        /// </summary>
        public virtual void ShowProgress(int progress, string useState = "")
        {
        }

        #region IViewBase (子窗体共用：对话框在自身上显示消息，没有等待层，等待时显示等待光标)

        public void ShowMessage(string message, string title = "提示") { ShowMessageBox(this, message, title, MessageBoxIcon.Information); }

        public void ShowWarning(string warning, string title = "警告") { ShowMessageBox(this, warning, title, MessageBoxIcon.Warning); }

        public void ShowError(string error, string title = "错误") { ShowMessageBox(this, error, title, MessageBoxIcon.Error); }

        public DialogResult ShowQuestion(string question, string title = "提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) { return ShowMessageBox(this, question, title, MessageBoxIcon.Question, defaultButton); }

        /// <summary>
        /// The IViewBase message box (title in the current language; a question asks yes/no), also for the forms
        /// that do not derive from this one (the main window).
        /// </summary>
        public static DialogResult ShowMessageBox(IWin32Window owner, string text, string title, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            var buttons = icon == MessageBoxIcon.Question ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            return MessageBox.Show(owner, text, SR.GetResource(title), buttons, icon, defaultButton);
        }

        /// <summary>
        /// 显示异常的消息（可在任意线程调用）；主程序的窗体重写它，交给 ExceptionHandler
        /// </summary>
        public virtual void HandleException(Exception ex)
        {
            this.SafeRunMethod(() => ShowError(ex.Message));
        }

        public void ShowWaiting() { UseWaitCursor = true; }

        public bool HasWaitLayer() { return UseWaitCursor; }

        public void ShowProgress(int progress, string useState, bool showInWaitingLayer) { ShowProgress(progress, useState); }

        public void HideProgress() { }

        public void HideWaiting() { UseWaitCursor = false; }

        public Action<Action> UiInvoke
        {
            get { return action => { if (InvokeRequired) Invoke(action); else action(); }; }
        }

        private ToolTip _toolTip;

        public ToolTip DefaultToolTip
        {
            get { return _toolTip ?? (_toolTip = new ToolTip()); }
        }

        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Only a borderless form is cut to rounded corners; a framed one keeps its frame, uncut.
            if (FormBorderStyle != FormBorderStyle.None)
            {
                Region = null;
                return;
            }
            if (Width <= 2 * Radius || Height <= 2 * Radius)
            {
                return;
            }
            using (var path = new GraphicsPath())
            {
                int d = 2 * Radius;
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(Width - d, 0, d, d, 270, 90);
                path.AddArc(Width - d, Height - d, d, d, 0, 90);
                path.AddArc(0, Height - d, d, d, 90, 90);
                path.CloseFigure();
                Region = new Region(path);
            }
        }
    }
}
