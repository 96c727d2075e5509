/*
 * Two sets of print-mode labels: PrintTypeRemarks splits sign-in printing into several modes,
 * while PrintTypes has a single sign-in label.
 */
namespace SignIn.Framework.Constants
{
    public static class PrintTypeRemarks
    {
        public static readonly string PrintPreview = "打印预览";
        public static readonly string SignInPrint = "签到成功后立即打印";
        public static readonly string SignInAfterConfirmPrint = "签到成功后确认打印";
        public static readonly string LanClientOrExtScreenSignInPrint = "局域网或者扩展屏签到打印";
        public static readonly string SelfServicePrint = "自助打印";
        public static readonly string WxSignInPrint = "微信签到打印";
        public static readonly string BatchPrint = "批量打印";
        public static readonly string QuickPrint = "快捷打印";
    }

    /// <summary>
    /// PrintPreview, BatchPrint and QuickPrint have the same text as in PrintTypeRemarks, so
    /// comparing the text cannot tell which class a value came from.
    /// </summary>
    public static class PrintTypes
    {
        public static readonly string PrintPreview = "打印预览";
        public static readonly string SignInPrint = "签到后打印";
        public static readonly string BatchPrint = "批量打印";
        public static readonly string QuickPrint = "快捷打印";
    }
}
