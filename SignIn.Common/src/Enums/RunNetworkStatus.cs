/*
 * Network state, carried as old and new values in NetworkStatusChangedEventArgs.
 */
namespace SignIn.Common.Enums
{
    /// <summary>
    ///     运行网络状态
    /// </summary>
    public enum RunNetworkStatus
    {
        Unkown,
        Online,
        Offline
    }
}
