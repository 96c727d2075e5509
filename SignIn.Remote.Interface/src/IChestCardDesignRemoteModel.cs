using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Chest card designs of an event, on the cloud or on the master PC.
    /// </summary>
    public interface IChestCardDesignRemoteModel
    {
        void AddOrUpdate(ChestCardDesign entity);
        bool Delete(ChestCardDesign entity);
        IList<ChestCardDesign> RefreshByEventId(long eventId, long designId = 0);
        IList<ChestCardDesign> GetEventAllDesigns(long eventId);
        ChestCardDesign GetDesignById(long eventId, long designId);
        IList<ChestCardDesign> SaveCardDesignPrioritys(long eventId, List<ChestCardDesign> designs);
    }
}
