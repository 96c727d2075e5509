/*
 * Stores device operation log records through the shared model base. The constructor resolves the
 * operation-log data-access object from the visitor singleton and hands it to that base. Saving
 * goes through AddOrUpdate.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System;

namespace SignIn.Core
{
    public class SignInDeviceOperationLogModel : AbstractModelBase<SignInDeviceOperationLog>, ISignInDeviceOperationLogModel
    {
        /// <summary>
        /// The data-access object is resolved each time an instance is constructed, then passed to
        /// the base class.
        /// </summary>
        public SignInDeviceOperationLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISignInDeviceOperationLogDataAccess>())
        {

        }

        /// <summary>
        /// Passes the entity straight to the base implementation, so saving a log adds no steps of
        /// its own.
        /// </summary>
        public override void AddOrUpdate(SignInDeviceOperationLog entity)
        {
            base.AddOrUpdate(entity);
        }

        public DeviceCenterTopInfo GetSignInDeviceCenterTitleInfo(long eid)
        {
            return null;
        }

        public PagerDto<SignInDeviceOperationLog> GetPagedOperationLogs(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", DateTime? startTime = null, DateTime? endTime = null)
        {
            return null;
        }

        public PagerDto<CLEventUserJoin> GetPagedDeviceScanJoins(long eid, long logId, int pageIndex = 1, int pageSize = 10)
        {
            return null;
        }

    }
}
