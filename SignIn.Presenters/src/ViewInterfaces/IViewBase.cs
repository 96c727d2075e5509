/*
 * Base view contract: message, warning and error notices, a question prompt returning a
 * DialogResult, exception handling, a waiting indicator, and UiInvoke, which takes an action to
 * run through the view.
 */
using System;
using System.Windows.Forms;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 视图基類的接口
    /// </summary>
    public interface IViewBase
    {
        void ShowMessage(string message, string title = "提示");

        void ShowWarning(string warning, string title = "警告");

        void ShowError(string error, string title = "错误");

        DialogResult ShowQuestion(string question, string title = "提示");

        void HandleException(Exception ex);

        void ShowWaiting(string waitingMessage = "正在载入...");

        void HideWaiting();

        Action<Action> UiInvoke { get; }

    }
}
