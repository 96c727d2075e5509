/*
 * Keeps device message relations through the inherited base model, whose add, delete and filter
 * methods go to the relation data access object fetched in the constructor. The paged query
 * declared here reads no storage and ignores every filter argument.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System;

namespace SignIn.Core
{
    public class DeviceMessageRelationModel : AbstractModelBase<DeviceMessageRelation>, IDeviceMessageRelationModel
    {
        public DeviceMessageRelationModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IDeviceMessageRelationDataAccess>())
        {

        }

        /// <summary>
        /// Returns null rather than an empty page regardless of the filters given.
        /// </summary>
        public PagerDto<DeviceMessageRelation> GetPagedSentDeviceMessageRelations(long eid, int pageIndex, int pageSize, string sendDeviceIds = "", string reciveDeviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "")
        {
            return null;
        }
    }
}
