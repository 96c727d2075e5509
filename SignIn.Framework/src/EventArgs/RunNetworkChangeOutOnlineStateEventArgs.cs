/*
 * Event data for a run-mode change out of Online, carrying the target mode and whether local data
 * must be downloaded again.
 */
using SignIn.Common.Enums;
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 网络改变网络运行模式为在线状态参数
    /// </summary>
    public class RunNetworkChangeOutOnlineStateEventArgs : RunNetworkModeChangingEventArgs
    {
        /// <summary>
        /// 初始化一个新的网络改变网络运行为联网的事件参数
        /// </summary>
        /// <param name="newState">需要改变的状态</param>
        /// <param name="needDownloadData">是否需要重新下载本地数据</param>
        public RunNetworkChangeOutOnlineStateEventArgs(RunNetworkState newState, bool needDownloadData)
            :base(RunNetworkState.Online,newState)
        {
            // The base call fixes OldNetworkState to Online. The caller passes only the
            // destination mode, which is not validated, and the download flag.
            NeedDownloadData = needDownloadData;
        }

        /// <summary>
        /// 是否需要重新下载本地数据
        /// </summary>
        public bool NeedDownloadData { get; private set; }
    }
}
