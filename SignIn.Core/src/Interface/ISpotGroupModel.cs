/*
 * Local model of CLSpotGroup, where save and delete are tagged AutoUpload and listing by event and
 * optional spot type is tagged AutoDownload.
 */
using System;
using SignIn.Entity;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISpotGroupModel : IModelBase<CLSpotGroup>
    {
        [AutoUpload(typeof(ISpotGroupRemoteModel))]
        new void AddOrUpdate(CLSpotGroup entity);
        [AutoUpload(typeof(ISpotGroupRemoteModel))]
        new bool Delete(CLSpotGroup entity);
        [AutoDownload(typeof(ISpotGroupRemoteModel))]
        IList<CLSpotGroup> GetSpotGroupList(long eventId, int? spotType);
        /// <summary>
        /// Carries no attribute, unlike the Delete above, and removes an event's groups by event
        /// id.
        /// </summary>
        bool DeleteAllLocal(long eventId);
    }
}
