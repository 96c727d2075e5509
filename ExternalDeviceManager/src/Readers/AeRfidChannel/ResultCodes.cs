namespace ExternalDeviceManager.Readers.AeRfidChannel
{
    /// <summary>
    /// 返回值类型
    /// </summary>
    public static class ResultCodes
    {
        /// <summary>
        /// 操作成功
        /// </summary>
        public const int Successed = 0;

        /// <summary>
        /// 未知错误
        /// </summary>
        public const int UnkownError = -1;

        /// <summary>
        ///  通信错误
        /// </summary>
        public const int CommunicationFailedError = -2;

        /// <summary>
        /// 输入参数错误
        /// </summary>
        public const int InputArgsError = -3;

        /// <summary>
        /// 输入参数范围错
        /// </summary>
        public const int InputArgsOutOfRangeError = -4;

        /// <summary>
        /// 超时返回
        /// </summary>
        public const int TimeoutError = -5;

        /// <summary>
        /// 申请缓冲区失败 
        /// </summary>
        public const int AllocateMemoryFailedError = -6;

        /// <summary>
        /// 操作不支持
        /// </summary>
        public const int FunctionNotEnabledError = -7;

        /// <summary>
        /// 读取到的数据长度错误 
        /// </summary>
        public const int ResultDataLengthError = -12;

        /// <summary>
        /// 读写器返回错误代码
        /// </summary>
        public const int ReaderResultErrorDataPackageError = -17;

        /// <summary>
        /// 读写器盘存未至规定时间
        /// </summary>
        public const int ReaderInventoryIntervalTooShortError = -21;

        /// <summary>
        /// 不支持的标件口令操作
        /// </summary>
        public const int TagOperationCmdNotSupportError = -22;

        /// <summary>
        /// 读写器不支持配置
        /// </summary>
        public const int GetOrSetConfigNotSupportError = -23;

        /// <summary>
        /// SOCKET错误 
        /// </summary>
        public const int TcpSocketError = -25;

        /// <summary>
        /// 缓冲区太小 
        /// </summary>
        public const int BufferSizeTooSmallError = -26;

        /// <summary>
        /// 读写器返回数据错
        /// </summary>
        public const int ReaderResultDataError = -27;
    }
}
