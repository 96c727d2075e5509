using System;
using SignIn.Entity;

namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 打印组结束打印操作的事件参数。
    /// </summary>
    public class OnPrintGroupCompltedEventArgs : EventArgs
    {
        /// <summary>
        /// 将某一特定的打印组数据及状态数据作为参数，初始化 OnPrintGroupCompltedEventArgs 实例。
        /// </summary>
        /// <param name="group">打印组对象。</param>
        /// <param name="status">打印状态。</param>
        public OnPrintGroupCompltedEventArgs( CLPrintGroup group, PrintCardStatus status )
        {
            // Group is required, but the status is any PrintCardStatus value and is stored
            // unchecked.
            if( group == null )
            {
                throw new ArgumentNullException( "group" );
            }

            // Both values are set once and only read after that, because the setters are private.
            this.Group = group;
            this.CompletedStatus = status;
        }

        /// <summary>
        /// 获取完成打印操作的 打印组 对象。
        /// </summary>
        public CLPrintGroup Group { get; private set; }
        /// <summary>
        /// 获取完成打印操作时的 打印组 状态。
        /// </summary>
        public PrintCardStatus CompletedStatus { get; private set; }
    }
}
