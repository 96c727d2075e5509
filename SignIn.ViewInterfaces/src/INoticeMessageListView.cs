using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 通知消息列表
    /// </summary>
    public interface INoticeMessageListView : IEntityListOperationView<CLNoticeMessage>
    {
    }
}
