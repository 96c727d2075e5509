/*
 * Declares saving a join contact and fetching an event's contacts by a last update time, with
 * whole-event refresh inherited from the base interface.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Contacts of an event's joins.
    /// </summary>
    public interface IJoinContactRemoteModel : ISupportRefreshByEventIdRemoteModelBase<CLJoinContact>
    {
        void AddOrUpdate(CLJoinContact contact);
        IList<CLJoinContact> GetJoinContactsByLastUpdateTime(long eid, DateTime lastUpdateTime);
    }
}
