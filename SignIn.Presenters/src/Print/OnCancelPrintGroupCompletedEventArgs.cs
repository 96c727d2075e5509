using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 打印组已经完成取消打印操作的事件参数。
    /// </summary>
    public class OnCancelPrintGroupCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// 将某一特定的打印组数据及状态数据作为参数，初始化 OnCancelPrintGroupCompletedEventArgs 实例。
        /// </summary>
        /// <param name="group">打印组对象。</param>
        /// <param name="cancelSuccessedUsers">注销成功的打印用户对象数据。</param>
        public OnCancelPrintGroupCompletedEventArgs( CLPrintGroup group, IList<CLPrintUser> cancelSuccessedUsers )
        {
            // Neither argument is checked, so Group or CancelSuccessedUsers may be null; the list
            // is stored as the same reference, not copied.
            this.Group = group;
            this.CancelSuccessedUsers = cancelSuccessedUsers;
        }

        /// <summary>
        /// 获取完成打印操作的 打印组 对象。
        /// </summary>
        public CLPrintGroup Group { get; private set; }
        /// <summary>
        /// 获取取消操作成功的 打印组用户 状态列表。
        /// </summary>
        public IList<CLPrintUser> CancelSuccessedUsers { get; private set; }
    }
}
