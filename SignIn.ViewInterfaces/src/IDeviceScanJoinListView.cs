/*
 * Join list view tied to the device operation log that owns it.
 */
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    public interface IDeviceScanJoinListView : IJoinListView
    {
        SignInDeviceOperationLog OwnerOperationLog { get; }
    }
}
