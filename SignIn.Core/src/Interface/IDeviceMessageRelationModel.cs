/*
 * Model for DeviceMessageRelation records with one paged query tagged AutoDownload on
 * IDeviceMessageRelationRemoteModel; its sender, receiver, time and status filters all default to
 * empty or null.
 */
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Entity;
using System;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IDeviceMessageRelationModel : IModelBase<DeviceMessageRelation>
    {
        [AutoDownload(typeof(IDeviceMessageRelationRemoteModel))]
        PagerDto<DeviceMessageRelation> GetPagedSentDeviceMessageRelations(long eid, int pageIndex, int pageSize, string sendDeviceIds = "", string reciveDeviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "");
    }
}
