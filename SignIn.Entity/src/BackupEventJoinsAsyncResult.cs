/*
 * Records one run of an event's attendee backup: the event, a startup timeout, how long the backup
 * call took, any exception text, the start and end times, and the task process id, remark and
 * status.
 */
using System;
namespace SignIn.Entity
{
    public class BackupEventJoinsAsyncResult : EntityObjectBase
    {
        public long EventId
        {
            get; set;
        }

        /// <summary>
        /// A TimeSpan with no initial value, so it is zero unless set.
        /// </summary>
        public TimeSpan StartupTimeoutSpan { get; set; }
        /// <summary>
        /// 备份调用接口耗费时间
        /// </summary>
        public long CostTime
        {
            get; set;
        }
        public string Exception
        {
            get; set;
        }
        /// <summary>
        /// 本次执行开始时间
        /// </summary>
        public DateTime ExecuteStartDateTime { get; set; }
        /// <summary>
        /// 本次执行结束时间
        /// </summary>
        public DateTime ExecuteEndDateTime { get; set; }
        /// <summary>
        /// 任务进程ID
        /// </summary>
        public long TaskProcessId { get; set; }
        /// <summary>
        /// 任务进程执行说明
        /// </summary>
        public string TaskProcessRemark { get; set; }
        /// <summary>
        /// 任务进程状态
        /// </summary>
        public TaskProcessStatus TaskProcessStatus { get; set; }
    }
}
