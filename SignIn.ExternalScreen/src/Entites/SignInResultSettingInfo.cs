namespace SignIn.ExternalScreen.Entites
{
    /// <summary>
    /// Texts and timing for the result page. SuccessfulWaitInterval is decimal so fractional waits
    /// such as 2.5 fit.
    /// </summary>
    public class SignInResultSettingInfo
    {
        /// <summary>
        /// 成功信息提示
        /// </summary>
        public string SignInSuccessTitle { get; set; }
        /// <summary>
        /// 自动返回时间间隔
        /// </summary>
        public decimal SuccessfulWaitInterval { get; set; }

        /// <summary>
        /// 没有找到与会人信息提示
        /// </summary>
        public string SignInNotFindJoinTitle { get; set; }

        /// <summary>
        /// 没有找到与会人称呼
        /// </summary>
        public string SignInNotFindJoinAppellation { get; set; }

        /// <summary>
        /// 没有找到与会人提示
        /// </summary>
        public string SignInNotFindJoinShowMsg { get; set; }

        /// <summary>
        /// 提示重复签到
        /// </summary>
        public string SignInRepeatTitle { get; set; }
    }
}
