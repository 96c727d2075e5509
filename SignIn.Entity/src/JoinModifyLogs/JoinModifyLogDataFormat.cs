namespace SignIn.Entity.JoinModifyLogs
{
    /// <summary>
    /// 签到数据修改日志的数据内容存储格式
    /// </summary>
    public enum JoinModifyLogDataFormat
    {
        /// <summary>
        /// 属性
        /// </summary>
        Property = 0,
        /// <summary>
        /// JSON
        /// </summary>
        Json = 1,
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        // Names the other parts use for these values.
        ClrJson = Json,
    }
}
