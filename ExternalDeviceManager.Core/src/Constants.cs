namespace ExternalDeviceManager.Core
{
    /// <summary>
    /// The numbers are fixed explicitly, so stored or exchanged values stay valid if members are
    /// reordered.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// RFID读卡器
        /// </summary>
        RfidReader = 1,


        /// <summary>
        /// 身份证读卡器
        /// </summary>
        IdCardReader = 2,

        /// <summary>
        /// 通道设备
        /// </summary>
        RfidChannel = 3,

        /// <summary>
        /// 地毯设备
        /// </summary>
        CarpetReader = 4,

        /// <summary>
        /// 二维码扫码器
        /// </summary>
        QrcodeReader=5,

        /// <summary>
        /// 吸顶式通道设备
        /// </summary>
        CeilingRfidChannel=6,


        /// <summary>
        /// 滚轴闸机
        /// </summary>
        RollerGate = 7,

        /// <summary>
        /// 翼门闸机
        /// </summary>
        WingGate=8,

        /// <summary>
        /// 读卡器
        /// </summary>
        CardReader = 9,

        // Names the readers use for the types above.
        Rfid = RfidReader,
        CardInfoReader = IdCardReader,
        RfidChannelReader = RfidChannel,
        Carpet = CarpetReader,
        InspiryQrcodeReader = QrcodeReader,
        NedapRenosRfidReader = CeilingRfidChannel,
        RollerGateReader = RollerGate,
        RollerGateTcpReader = RollerGate,
    }

    /// <summary>
    /// Chinese display names for device types.
    /// </summary>
    public static class DeviceTypeExt
    {
        public static string GetTypeName(this DeviceType type)
        {
            switch (type)
            {
                case DeviceType.RfidReader:
                    return "RFID读卡器";
                case DeviceType.IdCardReader:
                    return "身份证读卡器";
                case DeviceType.RfidChannel:
                    return "通道设备";
                case DeviceType.CarpetReader:
                    return "地毯设备";
                case DeviceType.QrcodeReader:
                    return "二维码扫码器";
                case DeviceType.CeilingRfidChannel:
                    return "吸顶式通道设备";
                case DeviceType.RollerGate:
                    return "滚轴闸机";
                case DeviceType.WingGate:
                    return "翼门闸机";
                case DeviceType.CardReader:
                    return "读卡器";
                default:
                    // Any unlisted value gives an empty name, not an exception.
                    return "";

            }
        }
    }

    /// <summary>
    /// Direction values are plain strings and appear verbatim in the entry logs; the spelling
    /// "Unkown" is part of the value.
    /// </summary>
    public static class Directions
    {
        /// <summary>
        /// 方向：进入
        /// </summary>
        public const string In = "In";

        /// <summary>
        /// 方向：离开
        /// </summary>
        public const string Out = "Out";

        /// <summary>
        /// 方向：未知
        /// </summary>
        public const string Unkown = "Unkown";

        /// <summary>
        /// 无方向
        /// </summary>
        public const string None = "None";
    }

    /// <summary>
    /// Disconnected is 0, so a default-initialised state reads as Disconnected.
    /// </summary>
    public enum ExternalDeviceState
    {
        /// <summary>
        /// 已连接
        /// </summary>
        Connected = 1,

        /// <summary>
        /// 未连接
        /// </summary>
        Disconnected = 0,


        /// <summary>
        /// 已连接，但外部设备接体出现异常
        /// </summary>
        Broken = 2,

        // Names the readers use for the states above.
        None = Disconnected,
        Stop = Disconnected,
        Ready = Connected,
        DriveConnectionSucceed = Connected,
        Error = Broken,
        DriveConnectionException = Broken,
    }
}
