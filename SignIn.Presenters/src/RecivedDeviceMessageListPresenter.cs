/*
 * Lists messages received by the current device within the current event, paged and filtered by
 * the view's selected devices, time range and read state. PageMoveTo fetches a page as
 * WorkExecuter work and fills the view in the Completed callback. BatchSetRead marks messages as
 * read and then asks the view to reload its current page. ExportToExcelFile gathers every matching
 * message in 500-row pages with the same filters and writes them to an Excel file.
 */
using NPOI.SS.Formula.Functions;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using static SignIn.Framework.Builtin;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Presenters
{
    /// <summary>
    /// 接收消息列表PRESENTER
    /// </summary>
    public class RecivedDeviceMessageListPresenter : AbstractSuppotPagingPresenter<DeviceMessage>
    {
        public RecivedDeviceMessageListPresenter(IRecivedDeviceMessageListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IDeviceMessageModel>())
        {
        }

        protected override void PageMoveTo(int pageIndex)
        {
            IRecivedDeviceMessageListView ucView = CurrentView as IRecivedDeviceMessageListView;

            // Stays null if the query returns null, and the view then shows 0 and an empty array.
            PagerDto<DeviceMessage> dto = null;
            WorkExecuter.Process(() =>
            {
                ucView.ShowProgress(50, SR.GetResource("正在执行查询操作..."));
                dto = GetPagerDto(pageIndex);
                ucView.ShowProgress(100);

            }).Completed(() =>
            {
                ucView.Total = dto == null ? 0 : dto.Total;
                ucView.Entites = dto == null ? new DeviceMessage[0] : dto.Data;
            }, true).Run();
        }

        /// <summary>
        /// Reads paging and filter values from the view on each call, so a query always uses the
        /// filters set at that moment.
        /// </summary>
        protected override PagerDto<DeviceMessage> GetPagerDto(int pageIndex)
        {
            IDeviceMessageModel model = CurrentModel as IDeviceMessageModel;
            IRecivedDeviceMessageListView ucView = CurrentView as IRecivedDeviceMessageListView;

            string deviceCode = ucView.SelectedDeviceIds;
            int pageSize = ucView.PageSize;


            DateTime? startTime = ucView.StartTime;
            DateTime? endTime = ucView.EndTime;
            bool? isRead = ucView.IsRead;

            // The event id and the current device code identify the receiving side; the view's
            // SelectedDeviceIds string is passed as a separate device filter.
            return model.GetDeviceMessageDetailsPage(
                ApplicationFramework.CurrentEvent.EventId, ApplicationFramework.CurrentDevice.DeviceCode, pageIndex, pageSize, deviceCode, startTime, endTime, isRead);
        }

        /// <summary>
        /// 批量设置已读
        /// </summary>
        /// <param name="messages"></param>
        public void BatchSetRead(List<DeviceMessage> messages)
        {
            IRecivedDeviceMessageListView ucView = CurrentView as IRecivedDeviceMessageListView;
            IDeviceMessageModel model = CurrentModel as IDeviceMessageModel;

            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在设置消息读取状态..."));
                // The current device code is passed with the messages, so the read state is
                // recorded for this device.
                model.BatchSetRead(ApplicationFramework.CurrentDevice.DeviceCode, messages);
                ShowProgress(100);
            }).Completed(() =>
            {
                // The reload runs only after the write has finished, so the refreshed page shows
                // the new read state.
                ucView.RefreshCurrentPage();
            }, true).Run();
        }
        public override void ExportToExcelFile(string path)
        {
            IDeviceMessageModel model = CurrentModel as IDeviceMessageModel;
            IRecivedDeviceMessageListView ucView = CurrentView as IRecivedDeviceMessageListView;

            // Filters are read from the view before the work starts, and each export page reuses
            // the same values.
            string deviceCode = ucView.SelectedDeviceIds;
            DateTime? startTime = ucView.StartTime;
            DateTime? endTime = ucView.EndTime;
            bool? isRead = ucView.IsRead;

            List<DeviceMessage> allAccounts = new List<DeviceMessage>();
            WorkExecuter.Process(() =>
            {
                // Export pages are numbered from 1.
                int offset = 1;

                ShowProgress(0, SR.GetResource("正在查询数据..."));
                PagerDto<DeviceMessage> pagerDto = null;
                // Paging stops after a null result or a page with fewer than 500 rows. For
                // example, 1,230 messages take pages of 500, 500 and 230, so three queries;
                // exactly 1,000 needs a third, empty query to end.
                do
                {
                    pagerDto = model.GetDeviceMessageDetailsPage(
                         ApplicationFramework.CurrentEvent.EventId, ApplicationFramework.CurrentDevice.DeviceCode, offset, 500, deviceCode, startTime, endTime, isRead);
                    if (pagerDto != null && pagerDto.Data != null)
                    {
                        allAccounts.AddRange(pagerDto.Data);
                    }
                    offset++;
                }
                while (pagerDto != null && (pagerDto.Data != null && pagerDto.Data.Count >= 500));

                ShowProgress(0, SR.GetResource("正在导出数据..."));

                // The column order must match the order of the values in rowValues below.
                DataTable dataTable = new DataTable(SR.GetResource("接收消息列表"));
                dataTable.Columns.Add(SR.GetResource("发送时间"));
                dataTable.Columns.Add(SR.GetResource("发送设备"));
                dataTable.Columns.Add(SR.GetResource("消息内容"));
                dataTable.Columns.Add(SR.GetResource("消息状态"));
                dataTable.Columns.Add(SR.GetResource("读取时间"));
                dataTable.Columns.Add(SR.GetResource("发送设备登录账号"));
                dataTable.Columns.Add(SR.GetResource("发送设备登录账号姓名"));

                foreach (DeviceMessage dm in allAccounts)
                {
                    // An unread message with no ReadTime gets an empty read-time cell.
                    object[] rowValues = new object[]{
                        dm.SendTime.ToString(DefaultValueConstants.DefaultDateTimeStringFormater),
                       dm.SendEventDeviceName,
                        dm.MessageContent,
                        dm.IsRead ?SR.GetResource("已读"):SR.GetResource("未读"),
                        dm.ReadTime.HasValue? dm.ReadTime.Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater):"",

                         dm.AccountName,
                          dm.Name
                    };
                    dataTable.Rows.Add(rowValues);
                }

                ExportHelper.ExportDataTableToExcel(dataTable, path);

                ShowProgress(100);

            }).Completed(() =>
            {
                // The count reported is the number of messages gathered, which is also the number
                // of rows written.
                OnExportSuccessed(new ExportDataToFileSuccessedEventArgs("RecivedDeviceMessages", path, allAccounts.Count));
            }, true).Run();
        }


    }
}
