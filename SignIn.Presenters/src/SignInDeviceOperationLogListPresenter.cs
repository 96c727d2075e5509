/*
 * Loads the current event's device operation logs one page at a time and exports them to an Excel
 * file. Both paths read their filters from the view: the selected devices, the selected spots and
 * the time range. PageMoveTo calls GetPagerDto inside WorkExecuter.Process and hands the result to
 * the view in Completed. ExportToExcelFile runs one large query instead and builds a DataTable.
 * The table's columns come from the grid's headers and its rows are filled by position.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    public class SignInDeviceOperationLogListPresenter : AbstractSuppotPagingPresenter<SignInDeviceOperationLog>
    {
        public SignInDeviceOperationLogListPresenter(IDeviceOperationLogListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISignInDeviceOperationLogModel>())
        {
        }

        protected override void PageMoveTo(int pageIndex)
        {
            var view = (IDeviceOperationLogListView)CurrentView;
            // Declared outside the lambdas so that Completed can read what Process assigned. It
            // stays null if the query never sets it.
            PagerDto<SignInDeviceOperationLog> dto = null;
            WorkExecuter.Process(() =>
            {
                view.ShowProgress(50, SR.GetResource("正在执行查询操作..."));
                dto = GetPagerDto(pageIndex);
                view.ShowProgress(100, "");
            }).Completed(() =>
            {
                // A null dto becomes a total of 0 and an empty array. The view is never given a
                // null collection.
                view.Total = dto != null ? dto.Total : 0;
                view.Entites = dto == null ? new SignInDeviceOperationLog[] { } : dto.Data;
            }).Run();
        }

        protected override PagerDto<SignInDeviceOperationLog> GetPagerDto(int pageIndex)
        {
            var view = (IDeviceOperationLogListView)CurrentView;
            var eventDeviceIds = view.SelectedDeviceIds;
            var spotIds = view.SelectedSpotIds;
            var model = (ISignInDeviceOperationLogModel)CurrentModel;
            // The query is scoped to the current event's EventId. The page size comes from the
            // view, so paging follows whatever size the view exposes.
            return model.GetPagedOperationLogs(ApplicationFramework.CurrentEvent.EventId, pageIndex, view.PageSize,
                eventDeviceIds, spotIds, view.StartTime, view.EndTime);
        }

        public override void ExportToExcelFile(string path)
        {
            int rowCount = 0;
            WorkExecuter.Process(() =>
            {
                var view = (IDeviceOperationLogListView)CurrentView;
                var eventDeviceIds = view.SelectedDeviceIds;
                var spotIds = view.SelectedSpotIds;
                var model = (ISignInDeviceOperationLogModel)CurrentModel;
                ShowProgress(0, SR.GetResource("正在查询数据..."));
                // Only one page is requested, from DefaultPageStartIndex with DefaultMaxPageSize.
                // The export therefore holds at most what that single page returns.
                var dto = model.GetPagedOperationLogs(ApplicationFramework.CurrentEvent.EventId,
                    Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize, eventDeviceIds, spotIds, view.StartTime,
                    view.EndTime);
                var dt = new DataTable(SR.GetResource("签到设备操作记录"));
                // Headers are copied from the grid, but row values are added by position. The grid
                // must have the same number and order of columns as the nine values added below.
                foreach (DataGridViewColumn column in view.Table.Columns)
                {
                    dt.Columns.Add(column.HeaderText);
                }
                // With no data, no file is written. Completed still raises the success event, with
                // a row count of 0.
                if (dto != null && dto.Data != null && dto.Data.Any())
                {
                    rowCount = dto.Data.Count;
                    ShowProgress(0, SR.GetResource("正在生成表格数据..."));
                    foreach (var entity in dto.Data)
                    {
                        // An empty device name falls back to the device code. An empty spot name
                        // falls back to a localized placeholder.
                        dt.Rows.Add(string.IsNullOrEmpty(entity.EventDeviceName) ? entity.EventDeviceCode : entity.EventDeviceName,
                            string.IsNullOrEmpty(entity.SpotName) ? SR.GetResource("无") : entity.SpotName,
                            entity.OperationStartTime,
                            SignInDeviceOperationLog.GetOperationStatusName(entity.Status),
                            entity.JoinCount,
                            entity.SignInCount,
                            entity.LoginName,
                            entity.Name,
                            entity.Mobile
                            );
                    }
                    ShowProgress(0, SR.GetResource("正在导出数据..."));
                    // Any existing file at the path is deleted first, so the export always starts
                    // from a fresh file.
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    ExportHelper.ExportDataTableToExcel(dt, path);
                    ShowProgress(100, "");
                }
            }).Completed(() =>
            {
                OnExportSuccessed(new ExportDataToFileSuccessedEventArgs("OperationLog", path, rowCount));
            }).Run();
        }
    }
}
