using System;
using System.ComponentModel;

namespace SignIn.Presenters.Network
{
    /// <summary>
    /// 网络检测类型
    /// </summary>
    [Flags]
    public enum DiagnosticType
    {
        /// <summary>
        /// 本地连接状态
        /// </summary>
        [Description("本地连接状态")]
        LocalConnection = 1,
        /// <summary>
        /// DNS服务器
        /// </summary>
        [Description("DNS域名解析")]
        Dns = 2,
        /// <summary>
        /// API服务器连接
        /// </summary>
        [Description("API服务器连接状态")]
        ApiConnection = 4,
        /// <summary>
        /// Api服务器状态
        /// </summary>
        [Description("API服务器状态")]
        ApiService = 8,
        /// <summary>
        /// 信号
        /// </summary>
        [Description("无线信号强度")]
        WLanSignalStrength = 22,
        /// <summary>
        /// 网络速度
        /// </summary>
        [Description("网络速度")]
        NetworkSpeed = 50,
    }
}
