namespace SignIn.Framework.Constants
{
    /// <summary>
    /// Spot actions are plain int constants rather than an enum. 0 means no action, and code that
    /// compares against these numbers depends on the values staying fixed.
    /// </summary>
    public static class SpotActionType
    {
        /// <summary>
        /// 无动作
        /// </summary>
        public const int None = 0;
        /// <summary>
        /// 提供已签到二维码或无线射频卡
        /// </summary>
        public const int ProvideRegisteredQrCard = 1;
        /// <summary>
        /// 提供未签到二维码或无线射频卡
        /// </summary>
        public const int ProvideNoRegisteredQrCardOrRfidCard = 2;
        /// <summary>
        /// 需要打印
        /// </summary>
        public const int PrintCard = 3;
        /// <summary>
        /// 确认后打印
        /// </summary>
        public const int AfterConfirmPrintCard = 4;
        /// <summary>
        /// 需要打印，并拍照
        /// </summary>
        public const int PrintCardAndPhotograph = 5;
        /// <summary>
        /// 需要打印并发放RFID卡片
        /// </summary>
        public const int PrintCardAndProvideRfidCard = 6;
    }
}
