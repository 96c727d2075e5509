using System.Web;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates
{
    /// <summary>
    /// Class DefaultScreens.
    /// </summary>
    public class DefaultScreens
    {
        /// <summary>
        /// Welcome屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView WelcomeScreen = DefaultWelcomeScreen.CreateNew();
        /// <summary>
        /// 二维码扫描屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView RegisterScreen = DefaultRegisterScreen.CreateNew();
        /// <summary>
        /// 无任务时的备机屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView StandbyScreen = DefaultStandbyScreen.CreateNew();

        /// <summary>
        /// 签到入口屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView SignInMainScreen = DefaultSignInMainScreen.CreateNew();
        /// <summary>
        /// 签到操作屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView SignInOperationScreen = DefaultSignInOperationScreen.CreateNew();
        /// <summary>
        /// 签到成功显示屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView SignInSuccessScreen = DefaultSignInSuccessScreen.CreateNew();
        /// <summary>
        /// 打印入口屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView PrintCardMainScreen = DefaultPrintCardMainScreen.CreateNew();
        /// <summary>
        /// 打印操作屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView PrintCardOperationScreen = DefaultPrintCardOperationScreen.CreateNew();
        /// <summary>
        /// 打印确认屏
        /// </summary>
        public static readonly Entity.SelfServiceMachine.ScreenView PrintConfirmScreen = DefaultPrintConfirmScreen.CreateNew();
    }
}
