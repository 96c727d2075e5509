using System;
using SignIn.Entity;
namespace SignIn.Presenters.Print
{
    /// <summary> 
    /// 表示 加入任务 已完成打印机操作后的事件数据。
    /// </summary>
    public class OnPrintEventJoinCompletedEventArgs : EventArgs
    {
        /// <summary> 
        /// 初始化 SignIn.Presenters.Print.OnPrintEventJoinCompletedEventArgs 类的新实例。
        /// </summary>
        /// <param name="group">对应的 打印组 数据。</param>
        /// <param name="user">对应的 打印组用户 数据。</param>
        /// <param name="completedStatus">打印完成后的状态。</param>
        /// <param name="isSingle">表示是否为单次补打。</param>
        public OnPrintEventJoinCompletedEventArgs( CLPrintGroup group, CLPrintUser user, PrintCardStatus completedStatus, bool isSingle )
        {
            // Group and user are both required, so a handler can read PrintGroup and PrintUser
            // without a null check.
            if( group == null )
            {
                throw new ArgumentNullException( "group" );
            }

            if( user == null )
            {
                throw new ArgumentNullException( "user" );
            }

            this.PrintGroup = group;
            this.PrintUser = user;
            // The status is stored as given and is not checked against the group or the user.
            this.CompletedStatus = completedStatus;
            // IsSingle only carries the caller's flag; nothing here reads it.
            this.IsSingle = isSingle;
        }
        /// <summary>
        /// 获取 对应的打印组 数据。
        /// </summary>
        public CLPrintGroup PrintGroup { get; private set; }
        /// <summary>
        /// 获取 对应的打印组 用户 数据。
        /// </summary>
        public CLPrintUser PrintUser { get; private set; }
        /// <summary>
        /// 获取 此次打印操作的状态。
        /// </summary>
        public PrintCardStatus CompletedStatus { get; private set; }
        /// <summary>
        /// 获取 是否为单次操作。
        /// </summary>
        public bool IsSingle { get; private set; }
    }
}
