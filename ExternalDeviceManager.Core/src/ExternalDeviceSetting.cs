/*
 * Names a device, gives its type as a string and carries the serial settings used to reach it.
 */
namespace ExternalDeviceManager.Core
{
    public class ExternalDeviceSetting
    {
        /// <summary>
        /// 设备名
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }


        public ComSetting ComSetting { get; set; }

    }
}
