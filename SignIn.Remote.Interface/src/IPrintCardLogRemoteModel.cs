/*
 * Declares calls for chest-card print logs: saving one, downloading or uploading many, fetching
 * them by a last update time, and counting prints per join.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Logs of printed chest cards.
    /// </summary>
    public interface IPrintCardLogRemoteModel
    {
        void AddOrUpdate(PrintCardLog log);
        IList<PrintCardLog> RefreshEventAllPrintCardLogs(long eventId);
        /// <summary>
        /// Counts come back in a two-level map, with a long key first and then a string key; spotId
        /// defaults to 0 when omitted.
        /// </summary>
        Dictionary<long, Dictionary<string, int>> GetEventJoinAllPrintCardLogCount(long eventId, string uuid, long spotId = 0);
        void UploadPrintLogs(IList<PrintCardLog> logs);
        IList<PrintCardLog> GetPrintCardLogsByLastUpdateTime(long eid, DateTime lastUpdateTime);
    }
}
