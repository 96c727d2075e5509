namespace SignIn.Common.Enums
{
    /// <summary>
    /// Both LocalMode values are LAN roles under single-machine mode; LocalModeClientLanServer is
    /// the server-side one.
    /// </summary>
    public enum RunIdentityType
    {
        /// <summary>
        /// 标准版
        /// </summary>
        Client = 0x00,
        /// <summary>
        /// 机房版
        /// </summary>
        PartialClient = 0x01,
        /// <summary>
        /// 局域网服务器版
        /// </summary>
        LanServer = 0x02,
        /// <summary>
        /// 局域网客户端版
        /// </summary>
        LanClient = 0x03,
        /// <summary>
        /// 单机模式下的局域网客户端
        /// </summary>
        LocalModeClient = 0x04,
        /// <summary>
        /// 单机模式下的局域网服务器端客户端
        /// </summary>
        LocalModeClientLanServer = 0x05,

        // Names other parts use for the values above.
        客户端 = Client,
        SubClient = PartialClient,
        HostAndLocal = LocalModeClientLanServer,
    }
}
