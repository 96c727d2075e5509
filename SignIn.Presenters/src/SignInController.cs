using SignIn.Framework;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 签到控制器
    /// </summary>
    public class SignInController
    {
        /// <summary>
        /// 全局签到视图
        /// </summary>
        public static ISignInView DefaultSignInView { get; set; }

    }
}
