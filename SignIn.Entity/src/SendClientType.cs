namespace SignIn.Entity
{
    /// <summary>
    /// Identifies the sending client. None is 0 when the sender is unknown.
    /// </summary>
    public enum SendClientType
    {
        None,
        /// <summary>
        /// 网页版
        /// </summary>
        PCControl,
        /// <summary>
        /// 手机版
        /// </summary>
        MobileControl,
        /// <summary>
        /// 大屏
        /// </summary>
        BigScreen
    }
}
