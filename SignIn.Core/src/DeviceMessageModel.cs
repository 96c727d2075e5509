/*
 * Keeps device messages in local storage through the inherited base model, which sends each add,
 * delete and filter query to the device message data access object fetched in the constructor. The
 * paging and detail methods declared here do not read that storage, and the read-marking methods
 * leave every message as it was, so only the inherited members reach stored data.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System;
using System.Collections.Generic;

namespace SignIn.Core
{
    public class DeviceMessageModel : AbstractModelBase<DeviceMessage>, IDeviceMessageModel
    {
        /// <summary>
        /// The data access object is fetched from the shared visitor once, here; if that lookup
        /// gives null, the base constructor throws and no model is built.
        /// </summary>
        public DeviceMessageModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IDeviceMessageDataAccess>())
        {

        }

        /// <summary>
        /// All paging queries here return null rather than an empty page; callers must handle null.
        /// </summary>
        public PagerDto<DeviceMessage> GetSentDeviceMessagesPage(long eid, int pageIndex, int pageSize, string deviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "")
        {
            return null;
        }

        public PagerDto<DeviceMessage> GetUnreadDeviceMessagesPage(long eid, string deviceCode, int pageIndex, int pageSize)
        {
            return null;
        }

        /// <summary>
        /// SetRead and BatchSetRead make no change.
        /// </summary>
        public void SetRead(string deviceCode, DeviceMessage message)
        {

        }

        public PagerDto<DeviceMessage> GetDeviceMessageDetailsPage(long eid, string deviceCode, int pageIndex, int pageSize, string fromDeviceIds = null, DateTime? startTime = null, DateTime? endTime = null, bool? isRead = null)
        {
            return null;
        }

        public void BatchSetRead(string deviceCode, List<DeviceMessage> messages)
        {

        }


        /// <summary>
        /// Returns null for any event id and body id, like the other paging methods here.
        /// </summary>
        public PagerDto<DeviceMessage> GetDeviceMessageDetailsByBodyId(long eid, long bodyId)
        {
           return null;
        }
    }
}
