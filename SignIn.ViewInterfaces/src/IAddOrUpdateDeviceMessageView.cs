using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 添加/更新设备消息（设为已读的结果经 SaveSuccessed/SaveFailed 反馈）
    /// </summary>
    public interface IAddOrUpdateDeviceMessageView : IAddOrUpdateView<DeviceMessage>
    {
    }
}
