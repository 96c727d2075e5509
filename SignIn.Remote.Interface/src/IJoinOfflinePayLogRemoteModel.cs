/*
 * Declares saving one offline payment log, downloading an event's logs, and uploading a batch of
 * logs for one event.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Offline payments of joins.
    /// </summary>
    public interface IJoinOfflinePayLogRemoteModel
    {
        void AddOrUpdate(JoinOfflinePayLog log);
        IList<JoinOfflinePayLog> RefreshByEventId(long eventId);
        void UploadLogs(long eventId, IList<JoinOfflinePayLog> logs);
    }
}
