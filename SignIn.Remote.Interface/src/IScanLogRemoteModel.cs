/*
 * Declares calls on an event's scan logs. They cover per-spot counts and status, whole-event,
 * paged and packaged downloads, fetches of new logs, deletion, Wx sign-in log handling and upload.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Sign-in (scan) logs of an event.
    /// </summary>
    public interface IScanLogRemoteModel : ISupportRefreshByPageModelBase<CLScanLog>
    {
        long GetSpotSignInCount(long eventId, long spotId);
        Dictionary<string, long> GetSpotStatus(long eventid, int scanCounting, long spotId, string deviceCode = "");
        IList<CLScanLog> RefreshEventScanLogs(long eventId);
        IList<CLScanLog> GetEventAllScanLogs(long eventId);
        void DeleteLogByJoins(long eventId, IList<string> uuids);
        void DeleteScanLog(CLScanLog log);
        /// <summary>
        /// Two overloads fetch new logs for a spot: one takes the largest log id already held, the
        /// other a last update time.
        /// </summary>
        IList<CLScanLog> GetNewLogs(long eventId, long spotId, long lastMaxLogId);
        IList<CLScanLog> GetNewLogs(long eventId, long spotId, DateTime lastUpdateTime);
        /// <summary>
        /// guids is a single string rather than a list, and SetWxSignInComplated takes the same
        /// form.
        /// </summary>
        IList<CLScanLog> GetWxSignInLogs(long eid, long sid, string guids);
        void SetWxSignInComplated(long eid, long sid, string guids);
        PagerDto<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(long eid, long sid, string deviceCode = "", DateTime? startTime = null, DateTime? endTime = null);
        DataPackage<CLScanLog> RefreshEventScanLogPackage(long eid);
        void UploadLogs(long eventId, IList<CLScanLog> logs);
    }
}
