/*
 * Defines enums for self-service machines: the use mode, the kind of screen template, and the
 * usage limit. Description attributes attach display text to some members. Several names are
 * aliases that share a value with an earlier member.
 */
using System.ComponentModel;

namespace SignIn.Entity.SelfServiceMachine
{
    /// <summary>
    /// 模式类型
    /// </summary>
    public enum MachineUseModeType
    {
        [Description("无")]
        None = 0,
        [Description("会议取票")]
        EventTicket = 1,
        [Description("会议签到")]
        EventSinIn = 2,
        [Description("欢迎屏")]
        WelcomeScreen = 3,
        // Names the other parts use for these values.
        Idcard = EventTicket,
        /// <summary>
        /// Aliases share the underlying value, so converting 1 back to a name may produce any of
        /// EventTicket, Idcard or OnlyPrint; compare values, not names.
        /// </summary>
        OnlyPrint = EventTicket,
        Scan = EventSinIn,
        KioskMode = WelcomeScreen,
        SignInPrint = WelcomeScreen,
        /// <summary>
        /// LimitedModel and NormalTemplateMode take the new values 4 and 5, continuing after
        /// WelcomeScreen at 3 instead of aliasing an earlier member.
        /// </summary>
        LimitedModel = 4,
        NormalTemplateMode = 5,
    }


    /// <summary>
    /// 模板类型定义,已原来版本为基础进行调整
    /// </summary>
    public enum TemplateType
    {
        None = 0,
        WelocomeScreen = 1, //欢迎屏
        StandbyScreen = 2, //待机屏
        PrintMainScreen = 3, //打印主屏
        PrintFunctionScreen = 4, //打印功能屏
        PrintConfirmScreen = 5, //确认打印屏
        SignInMainScreen = 6, //签到主屏
        SingInFunctionScreen = 7, //签到功能屏
        SignInSuccessScreen = 8, //签到成功屏
        RegisterScreen = 9, //现场报名屏
        // Names the other parts use for these values.
        WelcomeScreen = WelocomeScreen,
        SignInFunctionScreen = SingInFunctionScreen,
        /// <summary>
        /// New template kinds continue the numbering from 10 through 44 with no gaps, after
        /// RegisterScreen at 9; the two alias names above add no values.
        /// </summary>
        DefaultScreenWelcome = 10,
        DefaultScreenStandby = 11,
        DefaultScreenRegister = 12,
        DefaultScreenSignInMain = 13,
        DefaultScreenSignIn = 14,
        DefaultScreenSignInConfirm = 15,
        DefaultScreenPrintCardConfirm = 16,
        HomePageTemplate1 = 17,
        StandbyTemplate1 = 18,
        SignInEditWelcomeTemplate1 = 19,
        PrintCardIndexTemplate1 = 20,
        PrintCardOperatingTemplate1 = 21,
        PrintCardConfirmTemplate1 = 22,
        SelfSignInIndexTemplate1 = 23,
        SelfSignInConfirmTemplate1 = 24,
        SelfSignInResultTemplate1 = 25,
        Welcome = 26,
        Register = 27,
        PrintCardIndex = 28,
        PrintCardOperation = 29,
        PrintCardConfirm = 30,
        SignInIndex = 31,
        SignInOperation = 32,
        SignInSuccses = 33,
        PrintCardMainScreen = 34,
        PrintCardOperationScreen = 35,
        PrintCardTipScreen = 36,
        PrintCardSysToWorkScreen = 37,
        PrintCardResultScreen = 38,
        OperationScreen = 39,
        PrintConfirmPage = 40,
        SignInInfoLoadingPage = 41,
        VoteResultInfoPage = 42,
        SignedOutViewTemplate = 43,
        UnSignedOutViewTemplate = 44,
    }

    /// <summary>
    /// 使用限制类型
    /// </summary>
    public enum UseLimitType
    {
        /// <summary>
        /// Only None and One exist, with values 0 and 1, and each has a Description text.
        /// </summary>
        [Description("未限制")]
        None = 0,
        [Description("一次")]
        One = 1,
    }
}
