/*
 * Reports that a print group has finished or stopped, together with the status it ended in.
 * PrintTaskManager.StopPrintTaskGroup broadcasts it as GroupPrintCompleted with status Failure.
 */
using System;
using SignIn.Entity;

namespace SignIn.Presenters
{
    /// <summary>
    /// 打印完成事件参数
    /// </summary>
    public class OnPrintGroupCompltedEventArgs : EventArgs
    {
        /// <summary>
        /// 打印完成事件参数构造函数
        /// </summary>
        /// <param name="group"></param>
        /// <param name="status"></param>
        public OnPrintGroupCompltedEventArgs(CLPrintGroup group, PrintCardStatus status)
        {
            // A null group is rejected here, so subscribers can read Group without a null check.
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            this.Group = group;
            this.CompletedStatus = status;
        }

        /// <summary>
        /// 打印任务组
        /// </summary>
        public CLPrintGroup Group { get; private set; }
        /// <summary>
        /// 打印所处状态
        /// </summary>
        public PrintCardStatus CompletedStatus { get; private set; }
    }
}
