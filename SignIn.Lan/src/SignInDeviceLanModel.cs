/*
 * Saves and looks up sign-in devices through QDServiceHelper, and neither method throws on an
 * empty response.
 */
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;

namespace SignIn.Lan
{
    public class SignInDeviceLanModel : ISignInDeviceRemoteModel
    {
        public void AddOrUpdate(CLSignInDevice device)
        {
            // With a null response or no data the device keeps its current DeviceId.
            var response = QDServiceHelper.SaveDevice(device);
            if (response != null && response.data != null)
            {
                // Only DeviceId is copied back onto the caller's object; the other fields stay as
                // sent.
                device.DeviceId = response.data.DeviceId;
            }
        }

        public CLSignInDevice GetDeviceByCode(string code)
        {
            // A null response and null data both come back as null, so callers must check for
            // null.
            var result = QDServiceHelper.GetDeviceByCode(code);
            if (result != null && result.data != null)
            {
                return result.data;
            }

            return null;
        }
    }
}
