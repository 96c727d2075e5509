/*
 * Local model of SignInDeviceOperationLog. Saving is tagged AutoUpload, and three per-event reads
 * are tagged AutoDownload, all naming ISignInDeviceOperationLogRemoteModel. The reads are a title
 * summary, a paged log list filtered by device ids, spot ids and a time range, and the paged joins
 * scanned under one log.
 */
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Entity;
using System;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISignInDeviceOperationLogModel : IModelBase<SignInDeviceOperationLog>
    {
        [AutoUpload(typeof(ISignInDeviceOperationLogRemoteModel))]
        new void AddOrUpdate(SignInDeviceOperationLog entity);
        /// <summary>
        /// downLoadMethod names GetSignInDeviceCenterTopInfo, which differs from this method's own
        /// name.
        /// </summary>
        [AutoDownload(typeof(ISignInDeviceOperationLogRemoteModel), downLoadMethod: "GetSignInDeviceCenterTopInfo")]
        DeviceCenterTopInfo GetSignInDeviceCenterTitleInfo(long eid);
        /// <summary>
        /// Page defaults are 1 and 8. Device and spot ids are passed as strings, empty by default,
        /// and the times default to null.
        /// </summary>
        [AutoDownload(typeof(ISignInDeviceOperationLogRemoteModel))]
        PagerDto<SignInDeviceOperationLog> GetPagedOperationLogs(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", DateTime? startTime = null, DateTime? endTime = null);
        [AutoDownload(typeof(ISignInDeviceOperationLogRemoteModel))]
        PagerDto<CLEventUserJoin> GetPagedDeviceScanJoins(long eid, long logId, int pageIndex = 1, int pageSize = 10);
    }
}
