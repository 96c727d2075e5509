using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 发送消息回复详情列表界面
    /// </summary>
    public interface ISendDeviceMessageDetailListView : IRecivedDeviceMessageListView
    {
        /// <summary>
        /// 发送报文主体编号
        /// </summary>
        long MessageBodyId { get; }
        /// <summary>
        /// 选中的设备列表
        /// </summary>
        List<SignInEventDevice> Devices { get; set; }
    }
}
