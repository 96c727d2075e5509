using SignIn.Common;
using System;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISpotGroupModel : IModelBase<CLSpotGroup>
    {
        [AutoDownload(typeof(ISpotGroupRemoteModel))]
        IList<CLSpotGroup> GetSpotGroupList(long eventId, int? spotType);
        bool DeleteAllLocal(long eventId);
    }
}
