using SignIn.Entity;
using SignIn.Framework.EventArgs;
using System;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 添加或更新视图接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IAddOrUpdateView<T> : IAddOrUpdateView, ISingleEntityOperationView<T>
        where T : EntityObjectBase, new()
    {
        /// <summary>
        /// 保存成功
        /// </summary>
        event EventHandler<AddOrUpdateSuccessedEventArgs> OnAddOrUpdateSuccessed;

    }
    /// <summary>
    /// 添加或更新视图接口
    /// </summary>
    public interface IAddOrUpdateView
    {
        /// <summary>
        /// 保存成功
        /// </summary>
        void SaveSuccessed();

        /// <summary>
        /// 保存失败
        /// </summary>
        /// <param name="failedMessage"></param>
        void SaveFailed(string failedMessage);
    }
}
