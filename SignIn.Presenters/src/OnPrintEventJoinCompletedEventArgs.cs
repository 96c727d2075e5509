/*
 * Describes the outcome of printing one attendee's card: the group it belonged to, the attendee,
 * the resulting print status, and whether it was a single-user print rather than part of a group
 * run. PrintTaskManager builds it in UpdateByTask after each attempted print and broadcasts it as
 * PrintSingleEventJoinCompleted.
 */
using System;
using SignIn.Entity;

namespace SignIn.Presenters
{
    /// <summary>
    /// 打印会议参会者完成事件参数
    /// </summary>
    public class OnPrintEventJoinCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// 打印会议参会者完成事件参数构造函数
        /// </summary>
        /// <param name="group"></param>
        /// <param name="user"></param>
        /// <param name="completedStatus"></param>
        /// <param name="isSingle"></param>
        public OnPrintEventJoinCompletedEventArgs(CLPrintGroup group, CLPrintUser user, PrintCardStatus completedStatus, bool isSingle)
        {
            // Group and user are required. The status and single flag are value types and keep
            // whatever the caller passes.
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            this.PrintGroup = group;
            this.PrintUser = user;
            this.CompletedStatus = completedStatus;
            this.IsSingle = isSingle;
        }
        /// <summary>
        /// 打印任务组
        /// </summary>
        public CLPrintGroup PrintGroup { get; private set; }
        /// <summary>
        /// 打印用户
        /// </summary>
        public CLPrintUser PrintUser { get; private set; }
        /// <summary>
        /// 打印结果
        /// </summary>
        public PrintCardStatus CompletedStatus { get; private set; }
        /// <summary>
        /// 是否单条打印任务
        /// </summary>
        public bool IsSingle { get; private set; }
    }
}
