/*
 * Carries the print group that has just started to subscribers of a start event. The group is
 * required and cannot be replaced after construction.
 */
using System;
using SignIn.Entity;

namespace SignIn.Presenters
{
    /// <summary>
    /// 打印组开始时间参数
    /// </summary>
    public class OnStartedPrintGroupEventArgs : EventArgs
    {
        /// <summary>
        /// 打印组开始时间参数构造方法
        /// </summary>
        /// <param name="group"></param>
        public OnStartedPrintGroupEventArgs(CLPrintGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            this.Group = group;
        }
        /// <summary>
        /// 打印组
        /// </summary>
        public CLPrintGroup Group { get; private set; }
    }
}
