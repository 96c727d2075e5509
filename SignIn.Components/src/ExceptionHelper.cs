/*
 * Shows an exception to the user in a message box owned by a form. SignInBaseException messages
 * are shown as they are, as a warning; any other exception is shown as an error with the localized
 * "操作失败：" before its message.
 */
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using System;
using System.Windows.Forms;

namespace SignIn.Components
{
    /// <summary>
    /// 其它异常的默认处理：业务异常显示其提示，其余显示错误
    /// </summary>
    internal static class ExceptionHelper
    {
        public static void HandleException(Exception ex, Form ownerFrm)
        {
            Action show = () =>
            {
                if (ex is SignInBaseException)
                    MessageBox.Show(ownerFrm, ex.Message, SR.GetResource("提示"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(ownerFrm, SR.GetResource("操作失败：") + ex.Message, SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            // Called from a worker thread, the box is marshalled onto the owner's UI thread with
            // Invoke; with a null owner it is shown directly.
            if (ownerFrm != null && ownerFrm.InvokeRequired) ownerFrm.Invoke(show); else show();
        }
    }
}
