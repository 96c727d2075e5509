/*
 * A disposable scope that exposes an event, its creation time, an identifier, the originating
 * operation and the modification logs pending upload.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;

namespace SignIn.Framework.DataSynchronizer
{
    public interface INeedUploadJoinModifyLogScope:IDisposable
    {
        CLEvent OwnerEvent { get;}
        DateTime CreateTime { get; }
        string ScopeId { get;}
        string FromOperate { get;}
        IList<JoinModifyLog> NeedUploadJoinModifyLogs { get;}
    }
}
