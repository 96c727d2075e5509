/*
 * Contract for the screen that hosts the CEF browser. It loads pages, runs script, shows success,
 * failure, bar and loading messages, and shows sign-in results and join counts. By default success
 * messages close automatically and reset the timer, while failure messages do not.
 * ViewSafeRunMethod takes an action for the view to run.
 */
using SignIn.Cef;
using SignIn.Entity;
using System;

namespace SignIn.SelfService.Core.ViewInterfaces {
    public interface IWebScreenView {
        void LoadPage(string url);

        void ExecScript(string script);

        void GotoIndex();

        void ViewSafeRunMethod(Action action);

        void ShowSuccess(string message, string title = "", bool autoCloseAndResetTimer = true);

        void ShowFail(string message, string title = "", bool autoCloseAndResetTimer = false, string callEvent = "");

        void ShowBar(string message, string title = "");

        void ShowLoading(string message, string title = "");

        void HideMessageLayer();

        UcCefBrowser Browser { get; }

        void ShowSignInResult(SignInWithCodeResult result);

        #region action method
        /// <summary>
        /// 关闭
        /// </summary>
        void Close();

        /// <summary>
        /// 改变签到人数
        /// </summary>
        /// <param name="signCount"></param>
        void ChangeSignInJoinCount(long signCount);
        #endregion
    }
}
