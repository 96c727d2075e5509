namespace SignIn.Presenters.Network
{
    /// <summary>
    /// 网络监测结果
    /// </summary>
    public enum DiagnosticResult
    {
        /// <summary>
        /// 正常
        /// </summary>
        Ok = 1,
        /// <summary>
        /// 警告
        /// </summary>
        Warning,
        /// <summary>
        /// 不可用
        /// </summary>
        Error,
    }
}
