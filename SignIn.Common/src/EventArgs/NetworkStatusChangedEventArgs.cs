/*
 * Event data for a change of the overall network state, carrying the previous and the new
 * RunNetworkStatus. Both values are taken as given, so the two may be equal and either may be
 * Unkown. The properties cannot change after construction.
 */
using SignIn.Common.Enums;

namespace SignIn.Common.EventArgs
{
    /// <summary>
    ///     整体网络变更事件参数
    /// </summary>
    public class NetworkStatusChangedEventArgs : System.EventArgs
    {
        /// <summary>
        ///     整体网络变更事件参数
        /// </summary>
        /// <param name="oldNetworkStatus">网络的旧状态</param>
        /// <param name="newNetworkStatus">网络的新状态</param>
        public NetworkStatusChangedEventArgs(RunNetworkStatus oldNetworkStatus, RunNetworkStatus newNetworkStatus)
        {
            OldNetworkStatus = oldNetworkStatus;
            NewNetworkStatus = newNetworkStatus;
        }

        /// <summary>
        ///     旧的运行网络状态
        /// </summary>
        public RunNetworkStatus OldNetworkStatus { get; private set; }

        /// <summary>
        ///     新的运行网络状态
        /// </summary>
        public RunNetworkStatus NewNetworkStatus { get; private set; }
    }
}
