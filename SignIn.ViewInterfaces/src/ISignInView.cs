using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// The main scan screen; DoSignIn handles codes from a scanner, a card reader or an extension
    /// screen, with isFromExtScreen showing where the code came from.
    /// </summary>
    public interface ISignInView : IBrowseView<CLSpot>
    {
        /// <summary>
        /// 当前关卡
        /// </summary>
        CLSpot CurrentSpot { get; }
        
        /// <summary>
        /// 执行签到
        /// </summary>
        /// <param name="inputCode"></param>
        void DoSignIn(string inputCode, bool isFromExtScreen = false, string inputFromType = "");

        /// <summary>
        /// 转发数据到拓展屏
        /// </summary>
        bool SendToExtScreen { get; set; }

        /// <summary>
        /// 是否需要自动加载身份证和卡信息
        /// </summary>
        bool NeedAutoAndCardInfo { get; set; }
        /// <summary>
        /// 是否可以接收拓展屏数据
        /// </summary>
        bool CanReciveExternalData { get; set; }

        /// <summary>
        /// 签到结果
        /// </summary>
        SignInWithCodeResult SignInResult { get; set; }

        /// <summary>
        /// 进场、离场
        /// </summary>

        SignInDirection Direction { get; }

    }
}
