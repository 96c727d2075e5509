/*
 * Forwards device operation logs to QDServiceHelper for saving. The members for device-center
 * summaries, paged operation logs and paged scanned joins always throw
 * LanModelNotSupportedException.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper.LanService;
using SignIn.Remote.Interface;
using System;

namespace SignIn.Lan
{
    public class SignInDeviceOperationLogLanModel : ISignInDeviceOperationLogRemoteModel
    {
        /// <summary>
        /// Any result of the save call is discarded, so a failure only surfaces if the helper
        /// itself throws.
        /// </summary>
        public void AddOrUpdate(SignInDeviceOperationLog entity)
        {
            //API接口没有提供新增或者更新API，直接提交。
            QDServiceHelper.SaveDeviceOperationLog(entity);
        }

        public DeviceCenterTopInfo GetSignInDeviceCenterTopInfo(long eid)
        {
            throw new LanModelNotSupportedException();
        }

        public SignIn.Common.PagerDto<SignInDeviceOperationLog> GetPagedOperationLogs(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", DateTime? startTime = null, DateTime? endTime = null)
        {
            throw new LanModelNotSupportedException();
        }

        public SignIn.Common.PagerDto<CLEventUserJoin> GetPagedDeviceScanJoins(long eid, long logId, int pageIndex = 1, int pageSize = 10)
        {
            throw new LanModelNotSupportedException();
        }
    }
}
