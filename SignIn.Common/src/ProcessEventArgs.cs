using System;

namespace SignIn.Common
{
    /// <summary>
    /// 进程事件参数
    /// </summary>
    public class ProcessEventArgs : System.EventArgs
    {
        /// <summary>
        /// 进程数据
        /// </summary>
        public ProcessInfo Info { get; set; }
        /// <summary>
        /// 失败异常
        /// </summary>
        public Exception ProException { get; set; }
        /// <summary>
        /// 事件对象
        /// </summary>
        /// <param name="info">进程数据</param>
        public ProcessEventArgs(ProcessInfo info)
        {
            this.Info = info;
        }
        /// <summary>
        /// 事件对象
        /// </summary>
        /// <param name="info">进程数据</param>
        /// <param name="proException">失败异常</param>
        public ProcessEventArgs(ProcessInfo info, Exception proException)
            : this(info)
        {
            // Exit notifications leave this null. ProcessDo sets it to LastException when it
            // reports a failure.
            this.ProException = proException;
        }
    }
}
