/*
 * Contract for a background sync worker that can be started and stopped. It downloads new joins
 * and refreshes join sync status for a given event id.
 */
using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Framework
{
    public interface IBackgroundSynchronizer
    {
        bool Running { get; }
        void RefreshJoinDataSyncStatus(long eid, IList<CLEventUserJoin> joins, IList<CLScanLog> logs);
        void Start();

        IList<CLEventUserJoin> DownloadNewJoins(long eid);
        void Stop();
        void Clear();
    }
}
