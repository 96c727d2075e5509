/*
 * Event data for a completed switch into offline mode, recording the previous mode and whether
 * data was downloaded locally.
 */
using System;
using SignIn.Common.Enums;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 改变网络到离线模式完成，事件参数
    /// </summary>
    public class ChangeNetworkToOfflineSuccessedEventArgs : RunNetworkModeChangedEventArgs
    {
        public ChangeNetworkToOfflineSuccessedEventArgs(bool isDownloadData, RunNetworkState oldState)
            : base(oldState, RunNetworkState.Offline)
        {
            // The base call fixes the new state to Offline, so the caller supplies only the old
            // state and the download flag.
            IsDownloadData = isDownloadData;
        }

        /// <summary>
        /// 是否已下载数据到本地
        /// </summary>
        public bool IsDownloadData { get; private set; }
    }
}
