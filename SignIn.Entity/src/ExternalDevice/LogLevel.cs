namespace SignIn.Entity.ExternalDevice
{
    /// <summary>
    /// Levels are compared by number. SignInMessage (3) sits above Error even though it is
    /// informational.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// 信息
        /// </summary>
        Message = 0x0,
        /// <summary>
        /// 警告
        /// </summary>
        Warning = 0x1,
        /// <summary>
        /// 错误
        /// </summary>
        Error = 0x2,
        /// <summary>
        /// 签到信息
        /// </summary>
        SignInMessage = 0x3,
        // Names the other parts use for these values.
        Debug = Message,
        Info = Message,
    }
}
