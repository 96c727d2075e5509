using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Uploads of join changes made offline.
    /// </summary>
    public interface IJoinModifyLogRemoteModel
    {
        void UploadJoinCombinedMoifyLogs(long eid, IList<JoinModifyLog> logs);
    }
}
