/*
 * Bit flags naming network diagnostic checks, plus a three-level diagnostic result.
 */
using System;
using System.ComponentModel;

namespace SignIn.Framework.Network
{
    /// <summary>
    /// Flags allows checks to be combined with bitwise OR; the first four members are the single
    /// bits 1, 2, 4 and 8.
    /// </summary>
    [Flags]
    public enum DiagnosticType
    {
        /// <summary>
        /// 本地连接状态
        /// </summary>
        [Description("本地连接状态")]
        LocalConnection=1<<0,

        /// <summary>
        /// DNS解析
        /// </summary>
        [Description("DNS域名解析")]
        Dns=1<<1,

        /// <summary>
        /// API服务器连接状态
        /// </summary>
        [Description("API服务器连接状态")]
        ApiConnection=1<<2,

        /// <summary>
        /// API服务器状态
        /// </summary>
        [Description("API服务器状态")]
        ApiService=1<<3,

        /// <summary>
        /// 无线信号强度
        /// </summary>
        [Description("无线信号强度")]
        WLanSignalStrength=22,

        /// <summary>
        /// 网络速度
        /// </summary>
        [Description("网络速度")]
        NetworkSpeed=50,
    }

    public enum DiagnosticResult
    {
        Ok=1,

        Warning=2,
        
        Error=3,

        /// <summary>
        /// Failed has the same value as Error (3), so a switch cannot give them separate cases.
        /// </summary>
        Failed=Error,
    }
}
