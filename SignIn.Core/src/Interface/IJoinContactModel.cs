/*
 * Local model of CLJoinContact with the inherited queries for data still to upload, plus two reads
 * tagged AutoDownload with IJoinContactRemoteModel: one by event, one by event since a given
 * update time.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IJoinContactModel : ISupportLocalEditModelBase<CLJoinContact>
    {
        [AutoDownload(typeof(IJoinContactRemoteModel))]
        IList<CLJoinContact> RefreshByEventId(long eventId);
        [AutoDownload(typeof(IJoinContactRemoteModel))]
        IList<CLJoinContact> GetJoinContactsByLastUpdateTime(long eid, DateTime lastUpdateTime);
    }
}
