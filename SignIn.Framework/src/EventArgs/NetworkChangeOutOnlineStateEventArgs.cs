/*
 * Event data for leaving Online mode, carrying the target state and whether local data must be
 * downloaded again.
 */
using SignIn.Common.Enums;
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 网络改变网络运行模式为在线状态参数
    /// </summary>
    public class NetworkChangeOutOnlineStateEventArgs : NetworkStateChangingEventArgs
    {
        /// <summary>
        /// 初始化一个新的网络改变网络运行为联网的事件参数
        /// </summary>
        /// <param name="newState">需要改变的状态</param>
        /// <param name="needDownloadData">是否需要重新下载本地数据</param>
        public NetworkChangeOutOnlineStateEventArgs(RunNetworkState newState, bool needDownloadData)
            :base(RunNetworkState.Online,newState)
        {
            // The base call fixes OldNetworkState to Online, so only the destination state, which
            // is not checked, and the download flag come from the caller.
            NeedDownloadData = needDownloadData;
        }

        /// <summary>
        /// 是否需要重新下载本地数据
        /// </summary>
        public bool NeedDownloadData { get; private set; }
    }
}
