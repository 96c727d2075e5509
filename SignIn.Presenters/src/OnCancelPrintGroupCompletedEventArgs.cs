/*
 * Carries the result of cancelling a print group to event subscribers: the group and the list of
 * attendees whose cancellation succeeded. Both are fixed at construction and read-only afterwards.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Presenters
{
    /// <summary>
    /// 取消打印任务组完成事件参数
    /// </summary>
    public class OnCancelPrintGroupCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// 取消打印任务组完成事件参数构造函数
        /// </summary>
        /// <param name="group"></param>
        /// <param name="cancelSuccessedUsers"></param>
        public OnCancelPrintGroupCompletedEventArgs(CLPrintGroup group, IList<CLPrintUser> cancelSuccessedUsers)
        {
            // Neither argument is null-checked, so either property is null when the caller passes
            // null.
            this.Group = group;
            this.CancelSuccessedUsers = cancelSuccessedUsers;
        }
        /// <summary>
        /// 打印任务组
        /// </summary>
        public CLPrintGroup Group { get; private set; }
        /// <summary>
        /// 取消成功的参会者
        /// </summary>
        public IList<CLPrintUser> CancelSuccessedUsers { get; private set; }
    }
}
