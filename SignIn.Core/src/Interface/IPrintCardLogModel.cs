/*
 * Local model of PrintCardLog for an event. Reads of all logs, refreshes, reads after an update
 * time and per-join counts are tagged AutoDownload, and batch upload is tagged AutoUpload, all
 * naming IPrintCardLogRemoteModel. The local all-log and per-join reads carry no attribute. spotId
 * defaults to 0 on the per-join methods.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IPrintCardLogModel : ISupportLocalEditModelBase<PrintCardLog>
    {
        IList<PrintCardLog> GetEventAllPrintCardLogs(long eventId);
        IList<PrintCardLog> GetEventJoinAllPrintCardLogs(long eventId, string uuid, long spotId = 0);
        [AutoDownload(typeof(IPrintCardLogRemoteModel))]
        IList<PrintCardLog> RefreshEventAllPrintCardLogs(long eventId);
        /// <summary>
        /// Returns counts as a dictionary keyed by long, whose values map a string to an int.
        /// </summary>
        [AutoDownload(typeof(IPrintCardLogRemoteModel))]
        Dictionary<long, Dictionary<string, int>> GetEventJoinAllPrintCardLogCount(long eventId, string uuid, long spotId = 0);
        [AutoUpload(typeof(IPrintCardLogRemoteModel))]
        void UploadPrintLogs(IList<PrintCardLog> logs);
        /// <summary>
        /// Same signature and result shape as the tagged count above, but declared without an
        /// attribute.
        /// </summary>
        Dictionary<long, Dictionary<string, int>> GetEventJoinLocalAllPrintCardLogCount(long eventId, string uuid, long spotId = 0);
        [AutoDownload(typeof(IPrintCardLogRemoteModel))]
        IList<PrintCardLog> GetPrintCardLogsByLastUpdateTime(long eid, DateTime lastUpdateTime);
    }
}
