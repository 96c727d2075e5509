/*
 * Event data for leaving Offline mode, carrying the target state and whether data gathered while
 * offline needs uploading.
 */
using SignIn.Common.Enums;
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 网络改变网络运行模式为离线状态参数
    /// </summary>
    public class NetworkChangeOutOfflineStateEventArgs : NetworkStateChangingEventArgs
    {
        /// <summary>
        /// 初始化一个新的网络改变网络运行为离线状态的事件参数
        /// </summary>
        /// <param name="newState">需要改变的状态</param>
        /// <param name="needUploadData">是否需要上传离线运行数据</param>
        public NetworkChangeOutOfflineStateEventArgs(RunNetworkState newState,bool needUploadData)
            :base(RunNetworkState.Offline,newState)
        {
            // The base call fixes OldNetworkState to Offline. The caller supplies only the
            // destination state, which is unchecked, and the upload flag.
            NeedUploadData = needUploadData;
        }

        /// <summary>
        /// 是否需要上传离线运行数据
        /// </summary>
        public bool NeedUploadData { get; private set; }
    }
}
