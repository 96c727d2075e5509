/*
 * Model for device messages: AddOrUpdate is redeclared with new to carry AutoUpload, as do the
 * read-state writes SetRead and BatchSetRead, while each paged query carries AutoDownload; every
 * tag names IDeviceMessageRemoteModel. Each query returns a PagerDto<DeviceMessage>.
 */
using SignIn.Common;
using SignIn.Entity;
using System;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IDeviceMessageModel : IModelBase<DeviceMessage>
    {
        [AutoUpload(typeof(IDeviceMessageRemoteModel))]
        new void AddOrUpdate(DeviceMessage entity);
        /// <summary>
        /// The deviceIds and status filters default to empty strings and both time bounds to null.
        /// </summary>
        [AutoDownload(typeof(IDeviceMessageRemoteModel))]
        PagerDto<DeviceMessage> GetSentDeviceMessagesPage(long eid, int pageIndex, int pageSize, string deviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "");
        [AutoDownload(typeof(IDeviceMessageRemoteModel))]
        PagerDto<DeviceMessage> GetUnreadDeviceMessagesPage(long eid, string deviceCode, int pageIndex, int pageSize);
        [AutoUpload(typeof(IDeviceMessageRemoteModel))]
        void SetRead(string deviceCode, DeviceMessage message);
        /// <summary>
        /// Unlike the sent-message query, this one is keyed by the receiving deviceCode;
        /// fromDeviceIds, both time bounds and isRead default to null.
        /// </summary>
        [AutoDownload(typeof(IDeviceMessageRemoteModel))]
        PagerDto<DeviceMessage> GetDeviceMessageDetailsPage(long eid, string deviceCode, int pageIndex, int pageSize, string fromDeviceIds = null, DateTime? startTime = null, DateTime? endTime = null, bool? isRead = null);
        /// <summary>
        /// Takes the reading deviceCode plus a list, the batch form of SetRead.
        /// </summary>
        [AutoUpload(typeof(IDeviceMessageRemoteModel))]
        void BatchSetRead(string deviceCode, List<DeviceMessage> messages);
        [AutoDownload(typeof(IDeviceMessageRemoteModel))]
        PagerDto<DeviceMessage> GetDeviceMessageDetailsByBodyId(long eid, long bodyId);
    }
}
