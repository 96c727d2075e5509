namespace ExternalDeviceManager
{
    /// <summary>
    /// 外接设备管理程序 App.config appSettings 的键名
    /// </summary>
    public static class AppSettingKeys
    {
        /// <summary>
        /// 同一人两次开闸的最小间隔（秒）
        /// </summary>
        public const string MinOpenDoorIntervalSeconds = "MinOpenDoorIntervalSeconds";
    }
}
