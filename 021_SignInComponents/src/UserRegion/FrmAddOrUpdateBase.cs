using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;
using System;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 新增或修改一个实体的对话框基类：消息用消息框显示，等待时显示等待光标
    /// </summary>
    public class FrmAddOrUpdateBase<T> : Form, IAddOrUpdateView<T>
        where T : EntityObjectBase, new()
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public T CurrentEntity { get; set; }

        public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        /// <summary>
        /// 保存成功：引发 OnAddOrUpdateSuccessed（数据为当前实体）
        /// </summary>
        public virtual void SaveSuccessed()
        {
            OnAddOrUpdateSuccessed?.Invoke(this, new AddOrUpdateSuccessedEventArgs(CurrentEntity));
        }

        public void SaveFailed(string failedMessage)
        {
            ShowWarning(failedMessage);
        }

        public void ShowMessage(string message, string title = "提示")
        {
            MessageBox.Show(this, message, SR.GetResource(title), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowWarning(string warning, string title = "警告")
        {
            MessageBox.Show(this, warning, SR.GetResource(title), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowError(string error, string title = "错误")
        {
            MessageBox.Show(this, error, SR.GetResource(title), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public DialogResult ShowQuestion(string question, string title = "提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(this, question, SR.GetResource(title), MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }

        public void HandleException(Exception ex)
        {
            ExceptionHandler.HandleException(this, ex);
        }

        public void ShowWaiting() { UseWaitCursor = true; }

        public bool HasWaitLayer() { return UseWaitCursor; }

        public void ShowProgress(int progress, string useState = "", bool showInWaitingLayer = true) { }

        public void HideProgress() { }

        public void HideWaiting() { UseWaitCursor = false; }

        public Action<Action> UiInvoke
        {
            get { return action => { if (InvokeRequired) Invoke(action); else action(); }; }
        }

        public ToolTip DefaultToolTip { get { return _toolTip; } }
    }
}
