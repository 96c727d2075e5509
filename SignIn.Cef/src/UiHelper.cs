using System;
using System.Windows.Forms;

namespace SignIn.Cef
{
    /// <summary>
    ///     主要用于解决异步调用控件方法的辅助类。
    /// </summary>
    internal static class UiHelper
    {
        /// <summary>
        ///     如果必要，以UI线程异步调用一个控件的指定方法。
        /// </summary>
        /// <param name="control">目标控件</param>
        /// <param name="action">要执行的方法代理</param>
        /// <returns></returns>
        public static IAsyncResult SafeRunAsyncMethod(this Control control, Action action)
        {
            if (null == control)
                throw new ArgumentNullException("control");
            if (null == action)
                throw new ArgumentNullException("action");

            // Off the UI thread, the call is marshalled to it with BeginInvoke and not awaited.
            if (control.InvokeRequired)
            {
                return control.BeginInvoke(new MethodInvoker(action));
            }

            // Already on the UI thread, the delegate is queued to it through the control's
            // BeginInvoke as well, so it is still asynchronous and runs on the UI thread.
            return control.BeginInvoke(new MethodInvoker(action));
        }
    }
}
