using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Framework.DataSynchronizer
{
    /// <summary>
    /// Uploads data changed locally in the background between Start and Stop. Running reports the
    /// current state.
    /// </summary>
    public interface IEventDiffDataSynchronizer
    {
        /// <summary>
        /// 更新指定的数据的上传状态
        /// </summary>
        void RefreshJoinDataSyncStatus(long eid, IList<CLEventUserJoin> joins, IList<CLScanLog> logs, IList<CLJoinContact> contacts);
        /// <summary>
        /// 启动差异数据上传
        /// </summary>
        void Start();
        /// <summary>
        /// 同步新事件数据
        /// </summary>
        /// <param name="eid"></param>
        DataSyncResult SyncNewEventDatas(long eid);
        /// <summary>
        /// 停止差异数据上传
        /// </summary>
        void Stop();
        /// <summary>
        /// 清除同步结果
        /// </summary>
        void Clear();

        /// <summary>
        /// 是否已启动
        /// </summary>
        bool Running { get; }
    }
}
