using SignIn.Framework.DataSynchronizer;
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 表示数据同步完成后的事件参数
    /// </summary>
    public class DataSynchronizeCompletedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 初始化一个新的数据同步后的事件参数
        /// </summary>
        /// <param name="result">同步后的数据结果</param>
        public DataSynchronizeCompletedEventArgs(DataSyncResult result)
        {
            // The result is stored as given and may be null.
            Result = result;
        }

        /// <summary>
        /// 获取同步后的数据
        /// </summary>
        public DataSyncResult Result { get; private set; }
    }
}
