/*
 * Declares the remote operations on the device messages of an event: saving a message, paged
 * queries of sent, unread and detailed messages, a lookup by body id, and marking messages read
 * for one device code, either singly or as a batch.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Messages between sign-in devices.
    /// </summary>
    public interface IDeviceMessageRemoteModel
    {
        void AddOrUpdate(DeviceMessage entity);
        PagerDto<DeviceMessage> GetSentDeviceMessagesPage(long eid, int pageIndex, int pageSize, string deviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "");
        PagerDto<DeviceMessage> GetUnreadDeviceMessagesPage(long eid, string deviceCode, int pageIndex, int pageSize);
        void SetRead(string deviceCode, DeviceMessage message);
        /// <summary>
        /// The optional filters default to null.
        /// </summary>
        PagerDto<DeviceMessage> GetDeviceMessageDetailsPage(long eid, string deviceCode, int pageIndex, int pageSize, string fromDeviceIds = null, DateTime? startTime = null, DateTime? endTime = null, bool? isRead = null);
        void BatchSetRead(string deviceCode, List<DeviceMessage> messages);
        PagerDto<DeviceMessage> GetDeviceMessageDetailsByBodyId(long eid, long bodyId);
    }
}
