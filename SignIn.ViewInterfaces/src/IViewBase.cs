/*
 * Common base for the views: message, warning, error and question dialogs with default titles,
 * exception handling, a waiting layer with progress display, a UI invoker delegate and a default
 * ToolTip.
 */
using SignIn.Framework;
using System;
using System.Windows.Forms;

namespace SignIn.ViewInterfaces
{
    public interface IViewBase
    {

        void ShowMessage(string message, string title = "提示");
        void ShowWarning(string warning, string title = "警告");
        void ShowError(string error, string title = "错误");
        /// <summary>
        /// Returns the DialogResult the user picks; the first button is default unless another is
        /// passed.
        /// </summary>
        DialogResult ShowQuestion(string question, string title = "提示",
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1);

        void HandleException(Exception ex);

        void ShowWaiting();

        /// <summary>
        /// 是否有等待图层
        /// </summary>
        /// <returns></returns>
        bool HasWaitLayer();

        /// <summary>
        /// useState defaults to empty and showInWaitingLayer to true.
        /// </summary>
        void ShowProgress(int progress, string useState = "", bool showInWaitingLayer = true);

        void HideProgress();

        void HideWaiting();

        Action<Action> UiInvoke { get; }

        /// <summary>
        /// 默认的 ToolTip 控件
        /// </summary>
        ToolTip DefaultToolTip { get; }
    }
}
