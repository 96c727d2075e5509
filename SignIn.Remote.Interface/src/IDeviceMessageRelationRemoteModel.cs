/*
 * Declares a paged query of the device message relations of an event, narrowed by sender and
 * receiver device ids, time range and status, with empty strings and nulls as the defaults of
 * these optional filters.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Senders and receivers of device messages.
    /// </summary>
    public interface IDeviceMessageRelationRemoteModel
    {
        PagerDto<DeviceMessageRelation> GetPagedSentDeviceMessageRelations(long eid, int pageIndex, int pageSize, string sendDeviceIds = "", string reciveDeviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "");
    }
}
