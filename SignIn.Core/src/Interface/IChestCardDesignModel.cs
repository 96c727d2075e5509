/*
 * Model for chest-card designs that redeclares AddOrUpdate and Delete with new to carry AutoUpload
 * tags naming IChestCardDesignRemoteModel; the event-scoped reads carry AutoDownload on the same
 * interface, and GetDesignByTitle carries no tag. A caller holding the model as
 * IModelBase<ChestCardDesign> binds to the base members, not these tagged ones.
 */
using System;
using SignIn.Entity.ChestCardDesign;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IChestCardDesignModel : IModelBase<ChestCardDesign>
    {
        [AutoUpload(typeof(IChestCardDesignRemoteModel))]
        new void AddOrUpdate(ChestCardDesign entity);
        [AutoUpload(typeof(IChestCardDesignRemoteModel))]
        new bool Delete(ChestCardDesign entity);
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
