/*
 * Shows the per-device delivery records of one sent message body, filtered by device, read-time
 * window and read flag, and exports the same filtered set to Excel. GetPagerDto and
 * ExportToExcelFile both fetch every detail row for the current event and the view's
 * MessageBodyId, then apply the same four filters in the same order. Paging is done locally on the
 * filtered list. GetPagerDto also fills view.Devices once, from the distinct receiving devices of
 * the first non-empty result, to feed the device picker. Export writes seven columns and reports
 * the number of rows through OnExportSuccessed.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SignIn.Presenters
{
    /// <summary>
    /// 发送消息明细列表表示器
    /// </summary>
    public class SendDeviceMessageDetailListPresenter : RecivedDeviceMessageListPresenter
    {
        /// <summary>
        /// 初始化 <see cref="SendDeviceMessageDetailListPresenter"/> 的新实例
        /// </summary>
        public SendDeviceMessageDetailListPresenter(ISendDeviceMessageDetailListView view)
            : base(view)
        {
        }


        #region 重载
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="pageIndex">页码</param>
        protected override PagerDto<DeviceMessage> GetPagerDto(int pageIndex)
        {
            var model = CurrentModel as IDeviceMessageModel;
            ISendDeviceMessageDetailListView view = CurrentView as ISendDeviceMessageDetailListView;
            var pageSize = view.PageSize;
            // All details are fetched on every page change, because paging and filtering both
            // happen in memory below.
            var dto = model.GetDeviceMessageDetailsByBodyId(ApplicationFramework.CurrentEvent.EventId, view.MessageBodyId);
            var devices = new List<SignInEventDevice>();
            if (dto != null && dto.Data != null && dto.Data.Any())
            {
                // The device list is built only while view.Devices is null, so later pages and
                // filter changes reuse the first list.
                if (view.Devices == null)
                {
                    foreach (var messageinfo in dto.Data)
                    {
                        var message = messageinfo;
                        // Devices are deduplicated by ReciveDeviceId, and the first record seen
                        // supplies the name and code.
                        if (!devices.Exists(t => t.EventDeviceId == message.ReciveDeviceId))
                        {
                            devices.Add(new SignInEventDevice()
                            {
                                EventDeviceId = message.ReciveDeviceId,
                                EventDeviceName = message.ReciveDeviceName,
                                EventDeviceCode = message.ReciveDeviceCode,
                                EventId = message.EventId
                            });
                        }
                    }
                    view.Devices = devices;
                }

                // SelectedDeviceIds is a comma-separated string, and empty entries are dropped:
                // "3,,7" gives ["3","7"]. The ids are matched as strings against
                // ReciveDeviceId.ToString().
                var deviceIds = view.SelectedDeviceIds;
                var data = dto.Data;
                var ids = new List<string>();
                if (!string.IsNullOrEmpty(deviceIds))
                {
                    ids.AddRange(deviceIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                }
                // With no selected ids, no device filter is applied and every device is kept.
                if (ids.Any())
                {
                    data = data.Where(t => ids.Contains(t.ReciveDeviceId.ToString())).ToList();
                }
                var readStartTime = view.StartTime;
                if (readStartTime.HasValue)
                {
                    // Both time bounds are inclusive, and each is applied only when the view
                    // supplies it.
                    data = data.Where(t => t.ReadTime >= readStartTime).ToList();
                }
                var readEndTime = view.EndTime;
                if (readEndTime.HasValue)
                {
                    data = data.Where(t => t.ReadTime <= readEndTime).ToList();
                }
                var isRead = view.IsRead;
                if (isRead.HasValue)
                {
                    // A null IsRead means read and unread rows are both kept.
                    data = data.Where(t => t.IsRead == isRead.Value).ToList();
                }
                // The total is the filtered count. For example, 45 matches on page 3 with page
                // size 20 give rows 41 to 45 and a total of 45.
                return new PagerDto<DeviceMessage>(data.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), pageIndex, pageSize, data.Count);
            }
            // When there is no data, an empty page with a total of 0 is returned and view.Devices
            // is left unchanged.
            return new PagerDto<DeviceMessage>(new List<DeviceMessage>(), pageIndex, pageSize, 0);
        }

        /// <summary>
        /// 导出到excel文件
        /// </summary>
        /// <param name="path">导出路径</param>
        public override void ExportToExcelFile(string path)
        {
            var model = CurrentModel as IDeviceMessageModel;
            var view = CurrentView as ISendDeviceMessageDetailListView;
            // The list is declared outside the worker so that the Completed callback can report
            // its count.
            var exportData = new List<DeviceMessage>();
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                var dto = model.GetDeviceMessageDetailsByBodyId(ApplicationFramework.CurrentEvent.EventId, view.MessageBodyId);
                // If the fetch returns nothing, export still goes on and writes a table that holds
                // only the header row.
                if (dto != null && dto.Data != null)
                {
                    var deviceIds = view.SelectedDeviceIds;
                    exportData.AddRange(dto.Data);
                    var ids = new List<string>();
                    if (!string.IsNullOrEmpty(deviceIds))
                    {
                        ids.AddRange(deviceIds.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    }
                    if (ids.Any())
                    {
                        exportData = exportData.Where(t => ids.Contains(t.ReciveDeviceId.ToString())).ToList();
                    }
                    var readStartTime = view.StartTime;
                    if (readStartTime.HasValue)
                    {
                        exportData = exportData.Where(t => t.ReadTime >= readStartTime).ToList();
                    }
                    var readEndTime = view.EndTime;
                    if (readEndTime.HasValue)
                    {
                        exportData = exportData.Where(t => t.ReadTime <= readEndTime).ToList();
                    }
                    var isRead = view.IsRead;
                    if (isRead.HasValue)
                    {
                        exportData = exportData.Where(t => t.IsRead == isRead.Value).ToList();
                    }
                }
                // Progress stays at 0 for both the query and the export phase, then jumps to 100.
                ShowProgress(0, SR.GetResource("正在导出数据..."), true);
                var dataTable = new DataTable(SR.GetResource("设备消息明细"));
                dataTable.Columns.Add(SR.GetResource("发送时间"));
                dataTable.Columns.Add(SR.GetResource("发送设备"));
                dataTable.Columns.Add(SR.GetResource("接收设备"));
                dataTable.Columns.Add(SR.GetResource("消息内容"));
                dataTable.Columns.Add(SR.GetResource("消息状态"));
                dataTable.Columns.Add(SR.GetResource("发送设备登录账号"));
                dataTable.Columns.Add(SR.GetResource("接收设备登录账号"));
                foreach (var item in exportData)
                {
                    // The values follow the column order above. SendTime uses the shared default
                    // date format, and IsRead becomes a localized read or unread label.
                    var row = new object[]
                    {
                        item.SendTime.ToString(DefaultValueConstants.DefaultDateTimeStringFormater),
                        item.SendEventDeviceName,
                        item.ReciveDeviceName,
                        item.MessageContent,
                        item.IsRead ? SR.GetResource("已读") : SR.GetResource("未读"),
                        item.AccountName,
                        item.ReciveDeviceLoginName
                    };
                    dataTable.Rows.Add(row);
                }
                // The table is written to the chosen path; afterwards the Completed callback
                // raises the export-success event under the "RecivedDeviceMessages" key with the
                // number of exported rows.
                ExportHelper.ExportDataTableToExcel(dataTable, path);
                ShowProgress(100, "", true);
            }).Completed(() => OnExportSuccessed(new Framework.EventArgs.ExportDataToFileSuccessedEventArgs("RecivedDeviceMessages", path, exportData.Count))).Run();

        }
        #endregion
    }
}
