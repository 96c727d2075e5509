using SignIn.Entity;
using System;
using System.Threading.Tasks;

namespace SignIn.Presenters.ImportJoinPhoto
{
    /// <summary>
    /// 表示上传状态更改事件的相关信息。
    /// </summary>
    public class EventImageUploadStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 实例化一个 <see cref="EventImageUploadStatusChangedEventArgs"/>。
        /// </summary>
        /// <param name="task">发生状态更改的上传任务实例，不能为 null </param>
        public EventImageUploadStatusChangedEventArgs(UploadTask task)
        {
            // Task is required; a null task throws at construction.
            this.Task = task ?? throw new ArgumentNullException("task");
        }

        public UploadTask Task { get; private set; }
    }
}
