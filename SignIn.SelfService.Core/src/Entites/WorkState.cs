namespace SignIn.SelfService.Core.Entites {
    
    /// <summary>
    /// 工作状态
    /// </summary>
    public enum WorkState {
        /// <summary>
        /// 启动中。。
        /// </summary>
        Startup,
        /// <summary>
        /// 正在等待登录
        /// </summary>
        WaitLogin,
        /// <summary>
        /// 欢迎界面
        /// </summary>
        Welcome,
        /// <summary>
        /// 签到
        /// </summary>
        SignInMain,
        /// <summary>
        /// Printing the card.
        /// </summary>
        PrintCardMain,
        /// <summary>
        /// 输入签到
        /// </summary>
        SignInInput,
        /// <summary>
        /// 注冊
        /// </summary>
        Register,
        /// <summary>
        /// 失败
        /// </summary>
        Failure,
        /// <summary>
        /// 暂不可用
        /// </summary>
        FailureMaintain,
        /// <summary>
        /// 暂不可用倒计时
        /// </summary>
        Maintain,
        /// <summary>
        /// 待机界面。
        /// </summary>
        Standby,
        /// <summary>
        /// 待处理微信扫码结果
        /// </summary>
        ConfirmAuthCode
    }
}
