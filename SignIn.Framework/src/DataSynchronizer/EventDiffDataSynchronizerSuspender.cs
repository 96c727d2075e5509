using SignIn.Entity;
using System;
using System.Collections.Generic;

namespace SignIn.Framework.DataSynchronizer
{
    /// <summary>
    /// Holds the background diff synchronizer (ApplicationFramework.EventDiffDataSynchronizer) stopped
    /// for the life of a scope: the constructor stops it if it runs, Dispose starts it again.
    /// </summary>
    public class EventDiffDataSynchronizerSuspender : IDisposable
    {
        private readonly IEventDiffDataSynchronizer _synchronizer = ApplicationFramework.EventDiffDataSynchronizer;
        private bool _suspended;

        public EventDiffDataSynchronizerSuspender()
        {
            if (_synchronizer != null && _synchronizer.Running)
            {
                _synchronizer.Stop();
                _suspended = true;
            }
        }

        /// <summary>
        /// 更新指定数据的上传状态
        /// </summary>
        public void RefreshJoinDataSyncStatus(long eid, IList<CLEventUserJoin> joins, IList<CLScanLog> logs = null, IList<CLJoinContact> contacts = null)
        {
            if (_synchronizer != null)
            {
                _synchronizer.RefreshJoinDataSyncStatus(eid, joins, logs, contacts);
            }
        }

        /// <summary>
        /// 清除同步结果
        /// </summary>
        public void ClearDataSyncStatus()
        {
            if (_synchronizer != null)
            {
                _synchronizer.Clear();
            }
        }

        public void Dispose()
        {
            if (_suspended)
            {
                _suspended = false;
                _synchronizer.Start();
            }
        }
    }
}
