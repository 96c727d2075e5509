using System;
using SignIn.Entity.ChestCardDesign;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IChestCardDesignModel : IModelBase<ChestCardDesign>
    {
        [AutoDownload(typeof(IChestCardDesignRemoteModel))]
        IList<ChestCardDesign> RefreshByEventId(long eventId, long designId = 0);
        [AutoDownload(typeof(IChestCardDesignRemoteModel))]
        IList<ChestCardDesign> GetEventAllDesigns(long eventId);
        ChestCardDesign GetDesignByTitle(long eventId, string title);
        [AutoDownload(typeof(IChestCardDesignRemoteModel))]
        ChestCardDesign GetDesignById(long eventId, long designId);
        [AutoDownload(typeof(IChestCardDesignRemoteModel))]
        IList<ChestCardDesign> SaveCardDesignPrioritys(long eventId, List<ChestCardDesign> designs);
    }
}
