/*
 * Generic base dialog for adding or editing one entity of type T: it holds the entity being edited
 * and raises a success event that carries that entity. Failure text is shown as a warning, and
 * exceptions go to the shared handler with the dialog as their owner.
 */
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.ViewInterfaces;
using System;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 新增或修改一个实体的对话框基类：消息、等待光标等 IViewBase 成员由 RoundForm 提供，异常交给 ExceptionHandler
    /// </summary>
    public class FrmAddOrUpdateBase<T> : RoundForm, IAddOrUpdateView<T>
        where T : EntityObjectBase, new()
    {
        /// <summary>
        /// Starts null; a caller or presenter must assign it before SaveSuccessed, or subscribers
        /// receive null.
        /// </summary>
        public T CurrentEntity { get; set; }

        public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        /// <summary>
        /// 保存成功：引发 OnAddOrUpdateSuccessed（数据为当前实体）
        /// </summary>
        public virtual void SaveSuccessed()
        {
            // With no subscribers the save finishes silently; subscribers get CurrentEntity as it
            // is at this moment.
            OnAddOrUpdateSuccessed?.Invoke(this, new AddOrUpdateSuccessedEventArgs(CurrentEntity));
        }

        public void SaveFailed(string failedMessage)
        {
            ShowWarning(failedMessage);
        }

        public override void HandleException(Exception ex)
        {
            ExceptionHandler.HandleException(this, ex);
        }
    }
}
