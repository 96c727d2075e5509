using System;

namespace SignIn.Framework.ExtScreen
{
    /// <summary>
    /// 外接屏进程事件参数
    /// </summary>
    public class ScreenProcessEventArgs : System.EventArgs
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="screen">外接屏描述对象</param>
        /// <param name="isUnexpected">是否是意外退出</param>
        public ScreenProcessEventArgs(ExtScreenInfo screen, bool isUnexpected = false)
        {
            // A null screen is rejected here, so handlers can rely on ScreenInfo being set.
            if (screen == null)
                throw new ArgumentNullException("screen");

            ScreenInfo = screen;
            // Defaults to false, so start events always report false.
            IsUnexpected = isUnexpected;
        }

        /// <summary>
        /// 外接屏描述对象
        /// </summary>
        public ExtScreenInfo ScreenInfo { get; private set; }

        /// <summary>
        /// 是否是意外退出
        /// </summary>
        public bool IsUnexpected { get; private set; }
    }
}
