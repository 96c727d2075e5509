namespace SignIn.Common.Enums
{
    /// <summary>
    /// 局域网与互联网状态
    /// </summary>
    public enum RunNetworkState
    {
        /// <summary>
        /// 启动时一个未验证网络状态的默认值
        /// </summary>
        Unkown = 0x00,
        /// <summary>
        /// 互联网在线
        /// </summary>
        Online = 0x01,
        /// <summary>
        /// 互联网不在线
        /// </summary>
        Offline = 0x02,
        /// <summary>
        /// 根据互联网状态自动更改，在线就是在线，离线时切进来是离线，在线时切进来或者打开主界面则为在线
        /// </summary>
        Auto =0x3,

        // Names other parts use for the values above.
        OffLine = Offline,
        离线 = Offline,
        AutoSynZeroSetting = Auto,
        LanClient = 0x4,
    }
}
