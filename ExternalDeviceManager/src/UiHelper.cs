/*
 * Passes a control and an action on to the SafeRunMethod extension, so callers can use it as a
 * plain static method.
 */
using System;
using System.Windows.Forms;
using SignIn.Common.Extensions;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 界面线程辅助方法
    /// </summary>
    public static class UiHelper
    {
        /// <summary>
        /// 在控件所在的界面线程上执行委托方法
        /// </summary>
        public static void SafeRunMethod(Control control, Action action)
        {
            control.SafeRunMethod(action);
        }
    }
}
