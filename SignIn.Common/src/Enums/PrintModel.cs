namespace SignIn.Common.Enums
{
    /// <summary>
    /// 打印方式
    /// </summary>
    public enum PrintModel
    {
        /// <summary>
        /// 单机打印
        /// </summary>
        Local = 0,
        /// <summary>
        /// 客户端打印
        /// </summary>
        Client = 1,
        /// <summary>
        /// 服务器端打印
        /// </summary>
        Server = 2
    }
}
