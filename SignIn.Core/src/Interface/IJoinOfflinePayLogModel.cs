/*
 * Local model of JoinOfflinePayLog that inherits the queries for data still to upload. It pairs an
 * event refresh tagged AutoDownload with a batch upload per event tagged AutoUpload, both on
 * IJoinOfflinePayLogRemoteModel.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IJoinOfflinePayLogModel : ISupportLocalEditModelBase<JoinOfflinePayLog>
    {
        [AutoDownload(typeof(IJoinOfflinePayLogRemoteModel))]
        IList<JoinOfflinePayLog> RefreshByEventId(long eventId);
        [AutoUpload(typeof(IJoinOfflinePayLogRemoteModel))]
        void UploadLogs(long eventId, IList<JoinOfflinePayLog> logs);
    }
}
