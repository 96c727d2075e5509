/*
 * Declares device-log calls: saving a log, reading the device center's top summary, paging logs
 * filtered by device ids, spot ids and time range, and paging the joins scanned under one log.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Operation logs of sign-in devices.
    /// </summary>
    public interface ISignInDeviceOperationLogRemoteModel
    {
        void AddOrUpdate(SignInDeviceOperationLog entity);
        DeviceCenterTopInfo GetSignInDeviceCenterTopInfo(long eid);
        PagerDto<SignInDeviceOperationLog> GetPagedOperationLogs(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", DateTime? startTime = null, DateTime? endTime = null);
        PagerDto<CLEventUserJoin> GetPagedDeviceScanJoins(long eid, long logId, int pageIndex = 1, int pageSize = 10);
    }
}
