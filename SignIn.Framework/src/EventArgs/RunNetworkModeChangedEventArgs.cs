/*
 * Base event data for a finished run-mode change, holding the previous and the new
 * RunNetworkState.
 */
using SignIn.Common.Enums;
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 网络运行状态改变事件参数
    /// </summary>
    public class RunNetworkModeChangedEventArgs : System.EventArgs
    {
        public RunNetworkModeChangedEventArgs(RunNetworkState oldNetworkStatus,RunNetworkState newNetworkStatus)
        {
            // The online and offline success arguments derive from this and fix NewNetworkState.
            // Direct callers pass both values, which are never compared.
            OldNetworkState = oldNetworkStatus;
            NewNetworkState = newNetworkStatus;
        }

        /// <summary>
        /// 获取网络从旧的运行状态
        /// </summary>
        public RunNetworkState OldNetworkState { get; private set; }

        /// <summary>
        /// 获取网络为新的运行状态
        /// </summary>
        public RunNetworkState NewNetworkState { get; private set; }
    }
}
