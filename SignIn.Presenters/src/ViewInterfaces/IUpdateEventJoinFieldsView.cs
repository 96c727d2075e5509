using SignIn.Common.SkinFramework;
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 更新参会者字段视图
    /// </summary>
    public interface IUpdateEventJoinFieldsView : IAddOrUpdateView<CLEvent>
    {
        /// <summary>
        /// 修改成功
        /// </summary>
        void UpdateFieldsSuccessed();
    }
}
