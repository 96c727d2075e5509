/*
 * Base event data for a pending run-mode change, holding the old and new RunNetworkState. The
 * RunNetworkChangeOut*State subclasses derive from it and fix the old state.
 */
using SignIn.Common.Enums;
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 系统运行网络模式改变时需要的数据事件参数，一般是在开始改变之前触发此事件，告诉监听者做些事情
    /// </summary>
    public class RunNetworkModeChangingEventArgs : System.EventArgs
    {
        /// <summary>
        /// 初始化一个新的运行网络状态改变需要的数据事件参数
        /// </summary>
        /// <param name="oldNetworkStatus">旧的运行状态</param>
        /// <param name="newNetworkStatus">新的运行状态</param>
        public RunNetworkModeChangingEventArgs(RunNetworkState oldNetworkStatus, RunNetworkState newNetworkStatus)
        {
            // Both values are stored without being compared, so old and new may be equal;
            // listeners that act only on a real change must compare them.
            OldNetworkState = oldNetworkStatus;
            NewNetworkState = newNetworkStatus;
        }

        /// <summary>
        /// 获取旧的运行状态
        /// </summary>
        public RunNetworkState OldNetworkState { get; private set; }

        /// <summary>
        /// 获取新的运行状态
        /// </summary>
        public RunNetworkState NewNetworkState { get; private set; }
    }
}
