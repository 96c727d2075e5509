/*
 * Records participant changes, either by comparing old and new versions or from a list of changed
 * fields, and returns an event's logs that are awaiting upload.
 */
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.Framework.DataSynchronizer
{
    public interface IJoinModifyLogRecorder
    {
        void Record(CLEventUserJoin oldJoin, CLEventUserJoin newJoin);
        void Record(CLEventUserJoin newJoin, IList<string> changedFields);
        IList<JoinModifyLog> GetNeedUploadJoinModifyLogs(long eid);
    }
}
