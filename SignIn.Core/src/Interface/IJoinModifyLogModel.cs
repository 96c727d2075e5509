/*
 * Local model of JoinModifyLog built around an UploadStatus per log. Callers read the waiting logs
 * of an event or their count, upload a batch through IJoinModifyLogRemoteModel, and set a log's
 * status by id.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity.JoinModifyLogs;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IJoinModifyLogModel : IModelBase<JoinModifyLog>
    {
        void ChangeUploadStatus(long id, UploadStatus newStatus);
        IList<JoinModifyLog> GetWaitUploadLogs(long eid);
        long GetWaitUploadLogsCount(long eid);
        [AutoUpload(typeof(IJoinModifyLogRemoteModel))]
        void UploadJoinCombinedMoifyLogs(long eid, IList<JoinModifyLog> logs);
    }
}
