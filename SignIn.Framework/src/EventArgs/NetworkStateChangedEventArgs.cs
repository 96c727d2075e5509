using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 网络状态改变事件参数
    /// </summary>
    public class NetworkStateChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 初始化一个新的网络状态改变事件参数实例
        /// </summary>
        /// <param name="connected">是否联网</param>
        /// <param name="connectType">连接类型</param>
        /// <param name="hasExtranet">是否有公网</param>
        public NetworkStateChangedEventArgs(bool connected,string connectType,bool hasExtranet)
        {
            // Connected and HasExtranet are separate flags: the machine can be on a network
            // without public internet access. ConnectType is stored unchecked and may be null.
            Connected = connected;
            ConnectType = connectType;
            HasExtranet = hasExtranet;
        }

        /// <summary>
        /// 是否联网
        /// </summary>
        public bool Connected { get; private set; }

        /// <summary>
        /// 连接类型
        /// </summary>
        public string ConnectType { get; private set; }

        /// <summary>
        /// 是否有公网
        /// </summary>
        public bool HasExtranet { get; private set; }
    }
}
