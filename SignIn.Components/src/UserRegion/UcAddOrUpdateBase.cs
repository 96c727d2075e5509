/*
 * Base view for adding or editing one entity of type T. A presenter fills CurrentEntity and, after
 * saving, calls SaveSuccessed to raise OnAddOrUpdateSuccessed with that entity, or SaveFailed to
 * show the message as a warning.
 */
using SignIn.Entity;
using SignIn.Framework.EventArgs;
using SignIn.ViewInterfaces;
using System;
using System.ComponentModel;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 新增或修改一个实体的用户控件基类
    /// </summary>
    public class UcAddOrUpdateBase<T> : UcBase, IAddOrUpdateView<T>
        where T : EntityObjectBase, new()
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual T CurrentEntity { get; set; }

        public event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

        /// <summary>
        /// 保存成功：引发 OnAddOrUpdateSuccessed（数据为当前实体）
        /// </summary>
        public virtual void SaveSuccessed()
        {
            // Nothing happens if no handler is subscribed.
            OnAddOrUpdateSuccessed?.Invoke(this, new AddOrUpdateSuccessedEventArgs(CurrentEntity));
        }

        public virtual void SaveFailed(string failedMessage)
        {
            ShowWarning(failedMessage);
        }
    }
}
