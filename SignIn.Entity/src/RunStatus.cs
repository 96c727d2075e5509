namespace SignIn.Entity
{
    /// <summary>
    /// Values step by 4, and None is 0 when the status is unset.
    /// </summary>
    public enum RunStatus
    {
        None,
        /// <summary>
        /// 等待开始 4
        /// </summary>
        UnStart=4,
        /// <summary>
        ///开始 8
        /// </summary>
        Start=8,
        /// <summary>
        /// 结束 12
        /// </summary>
        End=12,
        // Names the other parts use for these values.
        ReadyStart = UnStart,
        Closed = End,
    }
}
