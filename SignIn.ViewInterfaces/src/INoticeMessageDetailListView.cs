using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 通知消息明细列表
    /// </summary>
    public interface INoticeMessageDetailListView : IEntityListOperationView<NoticeMessageDetail>
    {
    }
}
