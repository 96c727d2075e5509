namespace SignIn.Framework.Constants
{
    /// <summary>
    /// 外接设备类型名称（外接设备上报数据与状态时使用，局域网服务据此分发）
    /// </summary>
    public static class DeviceType
    {
        /// <summary>
        /// The LAN service dispatches on these exact texts, so changing one breaks the match
        /// between devices and the service.
        /// </summary>
        public const string RfidReader = "RFID读卡器";
        public const string IdCardReader = "身份证读卡器";
        public const string RfidChannelReader = "通道设备";
        public const string CarpetReader = "地毯设备";
        public const string QrcodeReader = "二维码扫码器";
        public const string RollerGateReader = "滚轴闸机";
        public const string TouchScreen = "触摸屏";
        public const string FaceScreen = "人脸识别屏";
    }
}
