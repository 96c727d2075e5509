using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// A remote model that downloads all records of one event.
    /// </summary>
    public interface ISupportRefreshByEventIdRemoteModelBase<T>
    {
        IList<T> RefreshByEventId(long eventId);
    }
}
