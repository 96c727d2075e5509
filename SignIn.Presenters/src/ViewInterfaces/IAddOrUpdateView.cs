using SignIn.Entity;
using System;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 添加修改视图
    /// </summary>
    public interface IAddOrUpdateView
    {
        /// <summary>
        /// 保存成功反馈
        /// </summary>
        void SaveSuccessed();
        /// <summary>
        /// 保存失败反馈
        /// </summary>
        void SaveFailed(String failedMessage);
    }
}
