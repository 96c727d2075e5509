/*
 * Received-message list narrowed to one sent message body, carrying its body id and devices.
 */
using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.ViewInterfaces
{
    public interface ISendDeviceMessageDetailListView : IRecivedDeviceMessageListView
    {
        long MessageBodyId { get; }

        List<SignInEventDevice> Devices { get; set; }
    }
}
