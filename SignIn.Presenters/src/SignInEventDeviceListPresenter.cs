/*
 * Shows the current event's sign-in devices, their operation logs and device-to-device messages in
 * a paged list view, and exports three of these lists to Excel files. Every query is scoped to
 * ApplicationFramework.CurrentEvent.EventId. The device model is the base class's CurrentModel,
 * and the other business models are fetched through BusinessInterfaceVisitor each time their
 * property is read. Paged getters turn optional time strings into nullable DateTime filters before
 * calling a model. Each export does its query, table building and file writing inside a
 * WorkExecuter job and reports progress through ShowProgress; two of the exports raise an event
 * with the row count when the job completes.
 */
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SignIn.Presenters
{
    /// <summary>
    /// Paging presenter for SignInEventDevice lists. The constructor hands the view and the device
    /// model to the base class, which exposes that model as CurrentModel.
    /// </summary>
    public class SignInEventDeviceListPresenter : AbstractSuppotPagingPresenter<SignInEventDevice>
    {
        public SignInEventDeviceListPresenter(ISignInEventDeviceListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISignInEventDeviceModel>())
        {

        }

        private ISignInEventDeviceModel SignInEventDeviceModel
        {
            // Casts the base CurrentModel, so it relies on the constructor having passed an
            // ISignInEventDeviceModel.
            get { return (ISignInEventDeviceModel)CurrentModel; }
        }

        private ISignInDeviceOperationLogModel OperationLogModel
        {
            // Each read calls GetInterface again, so a method that reads this property twice makes
            // two lookups; the same holds for the model properties below.
            get { return BusinessInterfaceVisitor.GetInterface<ISignInDeviceOperationLogModel>(); }
        }


        private IEventJoinModel EventJoinModel
        {
            get { return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>(); }
        }

        private ISpotModel SpotModel
        {
            get { return BusinessInterfaceVisitor.GetInterface<ISpotModel>(); }
        }

        private IDeviceMessageModel DeviceMessageModel
        {
            get { return BusinessInterfaceVisitor.GetInterface<IDeviceMessageModel>(); }
        }

        private IDeviceMessageRelationModel DeviceMessageRelationModel
        {
            get { return BusinessInterfaceVisitor.GetInterface<IDeviceMessageRelationModel>(); }
        }

        public IList<CLSpot> GetSpots()
        {
            // Keeps only spots not marked IsRecycled; for example, three event spots with one
            // recycled gives a list of two.
            return BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetEventSpots(ApplicationFramework.CurrentEvent.EventId).Where(t => !t.IsRecycled).ToList();
        }

        public IList<SignInEventDevice> GetSignInEventDevices()
        {
            // Passes the model's result through as is, with no empty-list substitute as
            // GetPagedDevices has.
            return this.SignInEventDeviceModel.RefreshSignInEventDevices(ApplicationFramework.CurrentEvent.EventId);
        }

        public string GetDeviceCenterTopInfo()
        {
            var nowEvent = ApplicationFramework.CurrentEvent;
            // A stored title record from the operation log model is used first. Only when none
            // exists is one built from the current event's id and title and its two join counts.
            var logInfo = this.OperationLogModel.GetSignInDeviceCenterTitleInfo(nowEvent.EventId);
            if (logInfo == null)
            {
                logInfo = new DeviceCenterTopInfo();
                logInfo.EventId = nowEvent.EventId;
                logInfo.EventTitle = nowEvent.Title;
                logInfo.EventAllJoinCount = EventJoinModel.GetCurrentEventJoinCount(nowEvent.EventId);
                logInfo.EventSignInJoinCount = EventJoinModel.GetCurrentSignInEventJoinCount(nowEvent.EventId);
            }
            // Serialized with Newtonsoft.Json, so the caller receives a JSON string rather than
            // the object.
            return Newtonsoft.Json.JsonConvert.SerializeObject(logInfo);
        }

        public PagerDto<SignInEventDevice> GetPagedDevices(int pageIndex, int pageSize, string deviceIds = "", string spotIds = "", string status = "")
        {
            var pagerDto = this.SignInEventDeviceModel.GetPagedSignInEventDevices(ApplicationFramework.CurrentEvent.EventId, pageIndex, pageSize, deviceIds, spotIds, status);
            // A null result becomes an empty page (page 1, size 1, total 0), so callers can read
            // Data without a null check.
            if (pagerDto == null)
                pagerDto = new PagerDto<SignInEventDevice>(new List<SignInEventDevice>(), 1, 1, 0L);
            return pagerDto;
        }

        public PagerDto<SignInDeviceOperationLog> GetPagedOperationLogs(int pageIndex, int pageSize, string deviceIds = "", string spotIds = "", string startTimeStr = "", string endTimeStr = "")
        {
            DateTime? startTime = null;
            DateTime? endTime = null;
            // DateTime.Parse throws FormatException on text it cannot read, so a malformed start
            // or end time fails the whole call. A null or empty string leaves that bound as null.
            if (!string.IsNullOrEmpty(startTimeStr))
                startTime = DateTime.Parse(startTimeStr);

            if (!string.IsNullOrEmpty(endTimeStr))
                endTime = DateTime.Parse(endTimeStr);


            return this.OperationLogModel.GetPagedOperationLogs(ApplicationFramework.CurrentEvent.EventId, pageIndex, pageSize, deviceIds, spotIds, startTime, endTime);
        }

        public CLSpot GetSpotById(long spotId)
        {
            // Looks the spot up by its business id, not by any row key.
            return SpotModel.GetModelByBusinessId(spotId);
        }

        public void ExportDeviceInfosToExcel(string path, string deviceIds, string spotIds, string status)
        {
            // Declared outside the job so the work lambda can set it and the Completed callback
            // can read it. It stays 0 when the query finds nothing.
            int rowCount = 0;
            WorkExecuter.Process(() =>
            {
                var signInEventDeviceModelService = (ISignInEventDeviceModel)CurrentModel;

                this.ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                // Asks for a single page starting at Builtin.DefaultPageStartIndex with
                // Builtin.DefaultMaxPageSize rows, so the export holds at most that many devices.
                var result = signInEventDeviceModelService.GetPagedSignInEventDevices(ApplicationFramework.CurrentEvent.EventId,
               Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize, deviceIds, spotIds, status);

                // The column order here must match the seven slots filled in itemArr below.
                var table = new System.Data.DataTable(SR.GetResource("签到设备操作记录"));
                table.Columns.Add(SR.GetResource("设备编号"));
                table.Columns.Add(SR.GetResource("设备名称"));
                table.Columns.Add(SR.GetResource("登录账号"));
                table.Columns.Add(SR.GetResource("签到点"));
                table.Columns.Add(SR.GetResource("最后操作时间"));
                table.Columns.Add(SR.GetResource("状态"));
                table.Columns.Add(SR.GetResource("是否管理员登录"));

                // When nothing matches, no file is deleted or written, yet the Completed callback
                // still raises the success event with a row count of 0.
                if (result != null && result.Data != null && result.Data.Any())
                {
                    rowCount = result.Data.Count;
                    this.ShowProgress(0, SR.GetResource("正在生成表格数据..."), true);
                    foreach (SignInEventDevice item in result.Data)
                    {
                        var itemArr = new object[7];
                        itemArr[0] = item.EventDeviceCode;
                        itemArr[1] = item.EventDeviceName;
                        itemArr[2] = item.LoginName;
                        itemArr[3] = string.IsNullOrEmpty(item.SpotName) ? SR.GetResource("无") : item.SpotName;
                        // Rendered to text with the shared date-time format, so the cell holds a
                        // string, not a DateTime.
                        itemArr[4] = item.LastOperationTime.ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
                        itemArr[5] = item.GetDeviceStatusName();
                        itemArr[6] = item.IsAdmin ? SR.GetResource("是") : SR.GetResource("否");
                        table.Rows.Add(itemArr);
                    }
                    this.ShowProgress(0, SR.GetResource("正在导出数据..."), true);

                    // Removes any file already at path before the helper writes the new one.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    Framework.Helper.ExportHelper.ExportDataTableToExcel(table, path);
                    this.ShowProgress(100, "", true);
                }
            }).Completed(() => { OnExportSignInDeviceSuccessed(new ExportDataToFileSuccessedEventArgs("SignInDevice", path, rowCount)); }, true).Run();
        }


        protected virtual void OnExportSignInDeviceSuccessed(ExportDataToFileSuccessedEventArgs args)
        {
            // Standard raise pattern; with no subscribers the export finishes silently.
            if (ExportSignInDeviceSuccessed != null)
            {
                ExportSignInDeviceSuccessed(this, args);
            }
        }


        public event EventHandler<ExportDataToFileSuccessedEventArgs> ExportSignInDeviceSuccessed;


        /// <summary>
        /// 导出相关信息至Excel
        /// </summary>
        public void ExportDeviceOperationLogsToExcelFile(string path, string deviceIds = "", string spotIds = "", string startTimeStr = "", string endTimeStr = "")
        {
            // Same role as in the device export: set inside the job and read by the Completed
            // callback.
            int rowCount = 0;
            WorkExecuter.Process(() =>
            {
                DateTime? startTime = null;
                DateTime? endTime = null;
                DateTime tempStartTime;
                // Unlike the paged getter, an unreadable time string is skipped by TryParse
                // instead of throwing. A parsed value that the IsNull extension flags is also
                // dropped, which leaves that bound open.
                if (!string.IsNullOrEmpty(startTimeStr)
                    && DateTime.TryParse(startTimeStr, out tempStartTime)
                    && !tempStartTime.IsNull())
                {
                    startTime = tempStartTime;
                }


                DateTime tempEndTime;
                if (!string.IsNullOrEmpty(endTimeStr)
                    && DateTime.TryParse(endTimeStr, out tempEndTime)
                    && !tempEndTime.IsNull())
                {
                    endTime = tempEndTime;
                }

                ISignInDeviceOperationLogModel signInDeviceOperationLogModelService = this.OperationLogModel;

                this.ShowProgress(0, SR.GetResource("正在查询数据..."), true);

                // Fetches one page of Builtin.DefaultMaxPageSize rows, so at most that many log
                // entries are exported.
                PagerDto<SignInDeviceOperationLog> dtoResult = signInDeviceOperationLogModelService.GetPagedOperationLogs(ApplicationFramework.CurrentEvent.EventId,
               Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize, deviceIds, spotIds, startTime, endTime);

                // Nine columns, matching the nine itemArr slots filled per log entry below.
                var table = new System.Data.DataTable(SR.GetResource("签到设备操作记录"));
                table.Columns.Add(SR.GetResource("签到设备"));
                table.Columns.Add(SR.GetResource("签到点"));
                table.Columns.Add(SR.GetResource("操作时间"));
                table.Columns.Add(SR.GetResource("操作内容"));
                table.Columns.Add(SR.GetResource("签到人数"));
                table.Columns.Add(SR.GetResource("扫描次数"));
                table.Columns.Add(SR.GetResource("登录账号"));
                table.Columns.Add(SR.GetResource("姓名/负责人"));
                table.Columns.Add(SR.GetResource("手机"));


                if (dtoResult != null && dtoResult.Data != null && dtoResult.Data.Any())
                {
                    rowCount = dtoResult.Data.Count;
                    this.ShowProgress(0, SR.GetResource("正在生成表格数据..."), true);
                    foreach (var item in dtoResult.Data)
                    {
                        var itemArr = new object[9];
                        // Uses the device code when the device name is empty.
                        itemArr[0] = !string.IsNullOrEmpty(item.EventDeviceName) ? item.EventDeviceName : item.EventDeviceCode;
                        itemArr[1] = string.IsNullOrEmpty(item.SpotName) ? SR.GetResource("无") : item.SpotName;
                        // Stored as the raw value, unlike the device export, which formats its
                        // time column with DefaultDateTimeStringFormater.
                        itemArr[2] = item.OperationStartTime;
                        itemArr[3] = SignInDeviceOperationLog.GetOperationStatusName(item.Status);
                        itemArr[4] = item.JoinCount;
                        itemArr[5] = item.SignInCount;
                        itemArr[6] = item.LoginName;
                        itemArr[7] = item.Name;
                        itemArr[8] = item.Mobile;
                        table.Rows.Add(itemArr);
                    }
                    this.ShowProgress(0, SR.GetResource("正在导出数据..."), true);
                    // As in the device export, an existing file at path is removed before writing,
                    // and only when there are rows.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    Framework.Helper.ExportHelper.ExportDataTableToExcel(table, path);
                    this.ShowProgress(100, "", true);
                }
            }).Completed(() => { OnExportDeviceOperationLogSuccessed(new ExportDataToFileSuccessedEventArgs("OperationLog", path, rowCount)); }, true).Run();
        }


        protected virtual void OnExportDeviceOperationLogSuccessed(ExportDataToFileSuccessedEventArgs args)
        {
            // Raised from the Completed callback with the tag "OperationLog", the path and the row
            // count.
            if (ExportDeviceOperationLogSuccessed != null)
            {
                ExportDeviceOperationLogSuccessed(this, args);
            }
        }


        public event EventHandler<ExportDataToFileSuccessedEventArgs> ExportDeviceOperationLogSuccessed;


        public PagerDto<DeviceMessage> GetPagedSentDeviceMessages(int pageIndex, int pageSize, string deviceIds = "", string startTimeStr = "", string endTimeStr = "", string status = "")
        {
            DateTime? startTime = null;
            DateTime? endTime = null;

            // Same Parse rules as GetPagedOperationLogs: an empty string leaves the bound open,
            // and malformed text throws.
            if (!string.IsNullOrEmpty(startTimeStr))
                startTime = DateTime.Parse(startTimeStr);

            if (!string.IsNullOrEmpty(endTimeStr))
                endTime = DateTime.Parse(endTimeStr);
            return this.DeviceMessageModel.GetSentDeviceMessagesPage(ApplicationFramework.CurrentEvent.EventId, pageIndex, pageSize, deviceIds, startTime, endTime, status);
        }

        public PagerDto<DeviceMessageRelation> GetPagedDeviceMessageRelations(int pageIndex, int pageSize, string sendDeviceIds = "", string reciveDeviceIds = "", string startTimeStr = "", string endTimeStr = "", string status = "")
        {
            DateTime? startTime = null;
            DateTime? endTime = null;

            // Same open-bound and throw-on-bad-text handling for the message relation query.
            if (!string.IsNullOrEmpty(startTimeStr))
                startTime = DateTime.Parse(startTimeStr);

            if (!string.IsNullOrEmpty(endTimeStr))
                endTime = DateTime.Parse(endTimeStr);

            return this.DeviceMessageRelationModel.GetPagedSentDeviceMessageRelations(ApplicationFramework.CurrentEvent.EventId, pageIndex, pageSize, sendDeviceIds, reciveDeviceIds, startTime, endTime, status);
        }

        public PagerDto<SignInEventDevice> GetCanReciveMessageDevices()
        {
            // Filters by both the event and the current device's code, so the result depends on
            // which device is running.
            return this.SignInEventDeviceModel.GetCanReciveMessageDevices(ApplicationFramework.CurrentEvent.EventId, ApplicationFramework.CurrentDevice.DeviceCode);
        }

        public void SendDeviceMessage(string content, string toUsers)
        {
            // A new message starts as AllUnReaded, is stamped with local DateTime.Now, and names
            // the current device as its sender.
            DeviceMessage item = new DeviceMessage()
            {
                EventDeviceCode = ApplicationFramework.CurrentDevice.DeviceCode,
                EventId = ApplicationFramework.CurrentEvent.EventId,
                MessageContent = content,
                SendToUsers = toUsers,
                MessageStatus = DeviceMessage.MessageStatusEnum.AllUnReaded,
                SendTime = DateTime.Now
            };
            // In partial-client mode the sender's mobile and name come from the active spot and
            // stay unset when no spot is active. AccountName is not set on this path.
            if (ApplicationFramework.CurrentParameter.IsPartialClient)
            {
                if (ApplicationFramework.ActivedSpot != null)
                {
                    item.Mobile = ApplicationFramework.ActivedSpot.Mobile;
                    item.Name = ApplicationFramework.ActivedSpot.Names;
                }
            }
            else
            {
                // Otherwise the logged-in user supplies the identity, with nulls turned into empty
                // strings. The account name prefers Email and falls back to Mobile; for example,
                // an empty Email with a mobile number set gives that number.
                var appUser = ApplicationFramework.CurrentUser.LoginUser;

                if (appUser != null)
                {
                    item.Mobile = appUser.Mobile ?? "";
                    item.Name = appUser.RealName ?? "";
                    item.AccountName = string.IsNullOrEmpty(appUser.Email) ? (appUser.Mobile ?? "") : appUser.Email;
                }
                else
                {
                    item.Mobile = "";
                    item.Name = "";
                    item.AccountName = "";
                }
            }
            // Saved through AddOrUpdate; this method builds a new item each time.
            this.DeviceMessageModel.AddOrUpdate(item);
        }

        public void ExportSentMessages(string path, string deviceIds = "", string startTimeStr = "", string endTimeStr = "", string status = "")
        {
            // Collects every matching message across all pages before any table is built.
            List<DeviceMessage> tdata = new List<DeviceMessage>();
            WorkExecuter.Process(() =>
            {
                this.ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                DateTime? startTime = null;
                DateTime? endTime = null;
                if (!string.IsNullOrEmpty(startTimeStr))
                    startTime = DateTime.Parse(startTimeStr);

                if (!string.IsNullOrEmpty(endTimeStr))
                    endTime = DateTime.Parse(endTimeStr);

                // Fetches pages of 500 from index 1 until a page is null, has null Data or holds
                // fewer than 500 rows. With 1,200 messages that is pages 1 (500), 2 (500) and 3
                // (200), then the loop stops. An exact multiple such as 1,000 needs one more call,
                // which returns an empty page.
                int pageIndex = 1;
                while (true)
                {
                    var devicePager = this.DeviceMessageModel.GetSentDeviceMessagesPage(ApplicationFramework.CurrentEvent.EventId, pageIndex, 500, deviceIds, startTime, endTime, status);
                    if (devicePager != null && devicePager.Data != null && devicePager.Data.Any())
                    {
                        tdata.AddRange(devicePager.Data);
                    }

                    if (devicePager == null || devicePager.Data == null || devicePager.Data.Count < 500)
                    {
                        break;
                    }
                    pageIndex++;
                }
                this.ShowProgress(0, SR.GetResource("正在导出数据..."), true);
                // Unlike the other two exports, this table is written even when no messages were
                // found, and the Completed callback does nothing.
                var table = new System.Data.DataTable(SR.GetResource("设备消息列表"));
                table.Columns.Add(SR.GetResource("发送时间"));
                table.Columns.Add(SR.GetResource("发送设备"));
                table.Columns.Add(SR.GetResource("接收设备"));
                table.Columns.Add(SR.GetResource("消息内容"));
                table.Columns.Add(SR.GetResource("读取状态"));
                table.Columns.Add(SR.GetResource("发出设备登录账号"));

                foreach (DeviceMessage item in tdata)
                {
                    var itemArr = new object[6];
                    itemArr[0] = item.SendTime.ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater);
                    itemArr[1] = item.SendEventDeviceName;
                    itemArr[2] = item.AllReciveDeviceName;
                    itemArr[3] = item.MessageContent;
                    // Turned into a localized label by GetMessageStatus.
                    itemArr[4] = GetMessageStatus(item.MessageStatus);
                    itemArr[5] = item.AccountName;
                    table.Rows.Add(itemArr);
                }
                Framework.Helper.ExportHelper.ExportDataTableToExcel(table, path);
                this.ShowProgress(100, "", true);
            }).Completed(() => { }, true).Run();
        }

        private string GetMessageStatus(DeviceMessage.MessageStatusEnum status)
        {
            // Maps the three read states to localized labels; any other value gives an empty
            // string.
            switch (status)
            {
                case DeviceMessage.MessageStatusEnum.AllReaded:
                    return SR.GetResource("全部已读");
                case DeviceMessage.MessageStatusEnum.AllUnReaded:
                    return SR.GetResource("全部未读");
                case DeviceMessage.MessageStatusEnum.PartialReaded:
                    return SR.GetResource("部分已读");
                default:
                    return "";
            }
        }
    }

}
