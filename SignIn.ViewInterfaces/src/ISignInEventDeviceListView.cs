using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 会议签到设备列表
    /// </summary>
    public interface ISignInEventDeviceListView : IPagedListOperationView<SignInEventDevice>
    {
    }
}
