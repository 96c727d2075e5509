/*
 * Turns a user action into an operation log row stamped with the current user, event, spot and
 * workstation details. It stores the row through one shared data-access model and then makes sure
 * the background uploader timer is running. Recording and conversion are static, and the single
 * private instance only holds the data-access object, so every call shares it.
 */
using System;
using System.Linq;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Framework;
using SignIn.Framework.EventAuth;
using SignIn.Framework.Monitors;
using SignIn.Framework.ServiceVisitors;
using SignIn.Entity;
using Logger = SignIn.Common.Logger;

namespace SignIn.Plugin.OperationLogRecorder
{
    internal class OperationLogRecorder
    {
        private static OperationLogRecorder DefaultRecorder = new OperationLogRecorder();

        private readonly OperationLogModel _dataAccess = new OperationLogModel();
        private OperationLogRecorder()
        {
        }

        private void SaveToDatabase(OperationLog log)
        {
            // Start runs after every save, but it has no effect once the timer is already enabled.
            _dataAccess.AddOrUpdate(log);
            //记录入库操作后，启动日志上传操作
            OperationLogUploader.DefaultUploader.Start();
        }
        public static void RecordUserAction(IUserAction userAction, bool isAuthorizeSuccess)
        {
            OperationLog log = ConvertToLog(userAction, isAuthorizeSuccess);
            OperationLogRecorder.DefaultRecorder.SaveToDatabase(log);
        }
        public static OperationLog ConvertToLog(IUserAction userAction, bool isAuthorizeSuccess)
        {
            // A missing user, event or spot leaves its fields null through the null-conditional
            // reads, while the workstation fields are read with no null checks. The three
            // timestamps come from separate DateTime.Now calls, so they can differ slightly. If no
            // version is available, the client version ends right after the "v". NeedUpload is
            // true only for the exact behavior string compared below, so other actions are stored
            // but never flagged.
            OperationLog log = new OperationLog
            {
                LogGuid = Guid.NewGuid().ToString(),
                ClientVersion = "PC会议助手 v" + (ApplicationFramework.CurrentParameter?.Version?.ToString()),
                OsVersion = WorkStationInfo.CurrentStationInfo.OsVersion.ToString(),
                ClientIpAddress = string.Join(";", WorkStationInfo.CurrentStationInfo.IpAddress.ToArray()),
                ClientMacAddress = WorkStationInfo.CurrentStationInfo.MacAddress,
                CreateTime = DateTime.Now,
                OperateTime = DateTime.Now,
                UpdateTime = DateTime.Now,
                UserAccout = ApplicationFramework.CurrentUser?.LoginId,
                UserId = ApplicationFramework.CurrentUser?.UserId.ToString(),
                ActionBehavior = userAction.ActionBehavior,
                ActionDataType = userAction.ActionDataType,
                Remark = userAction.ActionDescription,
                EventId = ApplicationFramework.CurrentEvent?.EventId,
                ActiveSpotId = ApplicationFramework.ActivedSpot?.SpotId,
                CompanyId = ApplicationFramework.CurrentEvent?.ScrmCompanyId,
                NeedUpload = userAction.ActionBehavior == "导出",
                IsAuthorizeSuccess = isAuthorizeSuccess
            };

            return log;
        }
    }
}
