/*
 * Join list view that also exposes an owning SignInDeviceOperationLog through OwnerOperationLog.
 */
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 现场签到设备操作日志
    /// </summary>
    public interface IDeviceScanJoinListView : IJoinListView
    {
        SignInDeviceOperationLog OwnerOperationLog { get; }
    }
}
