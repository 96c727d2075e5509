using System;
using SignIn.Entity;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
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
