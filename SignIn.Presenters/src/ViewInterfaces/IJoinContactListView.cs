using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 参会者-通讯录视图
    /// </summary>
    public interface IJoinContactListView : IPagedListOperationView<CLJoinContact>
    {
        /// <summary>
        /// 改变通讯录状态完成
        /// </summary>
        void ChangeJoinContactStatusSuccessed(CLJoinContact contact);
    }
}
