/*
 * Record of one received read: the data, device type and name, and whether sign-in succeeded.
 */
namespace ExternalDeviceManager.Core
{
    public class RecivedDataLog
    {
        public RecordData Data { get; set; }

        public DeviceType DeviceType { get; set; }

        public string DeviceTypeName { get; set; }

        public string DeviceName { get; set; }

        public bool IsSignInSuccessed { get; set; }
    }
}
