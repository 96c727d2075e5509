using System.ComponentModel;

namespace SignIn.Framework.ExtScreen
{
    /// <summary>
    /// Values are implicit, running from 0 for None to 4 for SingleSignOne. Reordering the members
    /// changes the stored numbers.
    /// </summary>
    public enum ExtScreenType
    {
        None,
        /// <summary>
        /// 单据签到扩展屏
        /// </summary>
        [Description("单据签到")]
        SingleSignIn,
        /// <summary>
        /// 多重签到扩展屏
        /// </summary>
        [Description("多重签到")]
        MultipleSignIn,
        /// <summary>
        /// 签到机扩展屏
        /// </summary>
        [Description("签到机")]
        SignMachine,

        /// <summary>
        /// 单体屏幕
        /// </summary>
        [Description("单体人脸屏")]
        SingleSignOne,
    }
}
