/*
 * Local model of CLScanLog, the largest contract here. It mixes untagged counts per event, spot,
 * join and device with reads tagged AutoDownload and deletions and uploads tagged AutoUpload, all
 * naming IScanLogRemoteModel. Several parameters have defaults, such as spotId 0, deviceCode an
 * empty string and null times. Because these defaults belong to this declaration, a call receives
 * them only when it is made through an IScanLogModel reference.
 */
using SignIn.Entity;
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    /// <summary>
    /// Both bases derive from IModelBase&lt;CLScanLog&gt;, so that contract is inherited once.
    /// GetNeedUploadData comes from the first base and RefreshByPage from the second, and the
    /// second is hidden by the new RefreshByPage below.
    /// </summary>
    public interface IScanLogModel : ISupportLocalEditModelBase<CLScanLog>, ISupportRefreshByPageModelBase<CLScanLog>
    {
        long GetEventScanLogCount(long eventId, long spotId = 0);
        long GetSpotSignInCount(long eventId, long spotId = 0, string deviceCode = "", DateTime? startTime = null, DateTime? endTime = null);
        long GetCountSpotSignInCount(long spotId);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        IList<CLScanLog> GetEventAllScanLogs(long eventId);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        IList<CLScanLog> RefreshEventScanLogs(long eventId);
        long GetSpotJoinScanCount(long spotId,string uuid);
        /// <summary>
        /// Overload of the line above, chosen by the second argument: a string uuid or a long join
        /// id.
        /// </summary>
        long GetSpotJoinScanCount(long spotId, long joinId);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        Dictionary<string,long> GetSpotStatus(long eventid, int scanCounting, long spotId, string deviceCode = "");
        long GetSpotShouldSignInJoinCount(long sid);
        long GetSpotUnsignInJoinCount(long sid);
        /// <summary>
        /// The two deletions are tagged AutoUpload, like the upload of logs.
        /// </summary>
        [AutoUpload(typeof(IScanLogRemoteModel))]
        void DeleteLogByJoins(long eventId, IList<string> uuids);
        [AutoUpload(typeof(IScanLogRemoteModel))]
        void DeleteScanLog(CLScanLog log);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        IList<CLScanLog> GetNewLogs(long eventId, long spotId, long lastMaxLogId);
        long GetSpotJoinScanCountHasDirection(long spotId, string uuid, SignInDirection direction);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        IList<CLScanLog> GetNewLogs(long eventId, long spotId, DateTime lastUpdateTime);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        IList<CLScanLog> GetWxSignInLogs(long eid, long sid, string guids);
        [AutoUpload(typeof(IScanLogRemoteModel))]
        void SetWxSignInComplated(long eid, long sid, string guids);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        PagerDto<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(long eid, long sid, string deviceCode = "", DateTime? startTime = default(DateTime?), DateTime? endTime = default(DateTime?));
        [AutoDownload(typeof(IScanLogRemoteModel))]
        DataPackage<CLScanLog> RefreshEventScanLogPackage(long eid);
        [AutoDownload(typeof(IScanLogRemoteModel))]
        new PagerDto<CLScanLog> RefreshByPage(long eventId, int pageIndex, int pageSize);
        [AutoUpload(typeof(IScanLogRemoteModel))]
        void UploadLogs(long eventId,IList<CLScanLog> logs);
    }
}
