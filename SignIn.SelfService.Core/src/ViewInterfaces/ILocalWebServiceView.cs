namespace SignIn.SelfService.Core.ViewInterfaces {
    public interface ILocalWebServiceView {
        /// <summary>
        /// Actions the local web page can call into the host.
        /// </summary>
        void Login(string authCode);

        void GotoStartupScreen();
        void GotoWaitLogin();

        void GotoIndex();

        void GotoSignIn();

        void GotoRegister();

        void GotoMaintain(string authCode);

        void GotoFailureMaintain(string failureMessage);

        void DoSignIn(string code);

        /// <summary>
        /// 取得微信扫码二维码链接
        /// </summary>
        /// <returns></returns>
        string GetWxSignInUrlQrCodeImagePath();

        void Close();

        void Exit();

        void Cancel();

        /// <summary>
        /// 取得签到结果视图
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string GetSignInResultViewHtml(string key);
                
        #region print

        /// <summary>
        /// Queues a badge print for the join with this uuid.
        /// </summary>
        void PrintJoin(string uuid);

        /// <param name="msg">打印完成消息,空 按成功处理，非空，非做异常通知处理</param>
        void PrintJoinComplate(string taskId, string msg="");

        /// <summary>
        /// Returns the confirm-view HTML for the task.
        /// </summary>
        string GetPrintJoinConfrimViewHtml(string taskId);
        #endregion
        /// <summary>
        /// 网络是否已经连接成功
        /// </summary>
        /// <returns></returns>
        bool GetNetworkIsConnected();

        /// <summary>
        /// 刷新最后操作时间
        /// </summary>
        void RefreshLastActiveTime();

        /// <summary>
        /// 回到上一级界面
        /// </summary>
        void GotoLastPage();

        /// <summary>
        /// 退出登录
        /// </summary>
        void LogoutSuccess();

        /// <summary>
        /// 进入列表模板编辑界面
        /// </summary>
        /// <param name="tempType"></param>
        void GotoEditPage(int tempType);

        /// <summary>
        /// Enters the edit mode index page.
        /// </summary>
        void GotoEidtModeIndex();

        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="tempId"></param>
        void ChangeEidtTemplate(string tempId);
    }
}
