using System;
using SignIn.Entity;

namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 打印组已经启动打印操作的事件参数。
    /// </summary>
    public class OnStartedPrintGroupEventArgs : EventArgs
    {
        /// <summary>
        /// 将某一特定的打印组数据作为参数，初始化 OnStartedPrintGroupEventArgs 实例。
        /// </summary>
        /// <param name="group">打印组对象。</param>
        public OnStartedPrintGroupEventArgs( CLPrintGroup group )
        {
            // A null group is rejected here, so every handler of this event can use Group
            // directly.
            if( group == null )
            {
                throw new ArgumentNullException( "group" );
            }

            this.Group = group;
        }

        /// <summary>
        /// 获取完成打印操作的 打印组 对象。
        /// </summary>
        public CLPrintGroup Group { get; private set; }
    }
}
