/*
 * Event data for a completed switch into online mode, carrying how many offline sign-in and
 * scan-log records were uploaded, along with the previous mode.
 */
using System;
using SignIn.Common.Enums;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 改变网络到联机模式完成，事件参数
    /// </summary>
    public class ChangeNetworkToOnlineSuccessedEventArgs : RunNetworkModeChangedEventArgs
    {
        /// <summary>
        /// 初始化改变网络联机完成状态
        /// </summary>
        /// <param name="oldState">旧的运行状态</param>
        /// <param name="signInJoinCount">上传离线签到记录总数</param>
        /// <param name="scanLogCount">上传离线扫码记录总数</param>
        public ChangeNetworkToOnlineSuccessedEventArgs(int signInJoinCount, int scanLogCount, RunNetworkState oldState)
            : base(oldState, RunNetworkState.Online)
        {
            // The base constructor fixes NewNetworkState to Online. Both counts are stored as
            // given, with no check against negative values.
            SignInJoinCount = signInJoinCount;
            ScanLogCount = scanLogCount;
        }

        /// <summary>
        /// 已上传离线签到记录总数
        /// </summary>
        public int SignInJoinCount { get; private set; }

        /// <summary>
        /// 已上传扫码记录总数
        /// </summary>
        public int ScanLogCount { get; private set; }
    }
}
