using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// A remote model that downloads the records of one event page by page.
    /// </summary>
    public interface ISupportRefreshByPageModelBase<T>
    {
        PagerDto<T> RefreshByPage(long eventId, int pageIndex, int pageSize);
    }
}
