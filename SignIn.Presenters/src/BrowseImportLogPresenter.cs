/*
 * Exports selected import-log rows to an Excel file and reloads the import logs of the current
 * event, doing each in the background. The export rebuilds a table with the same columns as the
 * view's import data, then drops internal columns, renames the row-number and error columns, and
 * moves them to the front before writing. The refresh raises RefreshImportLogsCompleted once the
 * reload finishes.
 */
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity.Import;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Data;

namespace SignIn.Presenters
{
    /// <summary>
    ///导入日志Presenter
    /// </summary>
    public class BrowseImportLogPresenter : AbstractBrowsePresenter<ImportJoinLog>
    {
        public BrowseImportLogPresenter(IBrowserImportLogView view) : base(view, BusinessInterfaceVisitor.GetInterface<IImportJoinLogModel>())
        {
        }

        /// <summary>
        /// 导出行记录
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="dataRows"></param>
        /// <param name="isSuccess">导入日志类型 True表示导入成功日志 false:表示导入失败日志</param>
        /// <param name="tableName"></param>
        public void ExportImportDetails(string fileName, List<DataRow> dataRows, bool isSuccess, string tableName = "")
        {
            WorkExecuter.Process(() =>
            {
                this.ShowProgress(0, SR.GetResource("正在导出..."), true);
                // Clone copies only the columns and constraints of the view's data, so the table
                // starts empty and holds only the rows passed in.
                DataTable dt = (CurrentView as IBrowserImportLogView).CurrentEntity.ImportData.Clone();
                dt.Rows.Clear();
                foreach (DataRow row in dataRows)
                {
                    dt.Rows.Add(row.ItemArray);
                }

                if (isSuccess)
                {
                    // For a success log the error column is removed; for a failure log it is kept
                    // under a localized heading.
                    dt.Columns.Remove("ErrorMessage");
                }
                else
                {
                    dt.Columns["ErrorMessage"].ColumnName = SR.GetResource("失败原因");
                }

                // The primary key is cleared first because a DataTable cannot remove a column that
                // belongs to its primary key, and the removals below would then fail.
                dt.PrimaryKey = new DataColumn[0];
                dt.Columns.Remove("uuid");
                dt.Columns.Remove("JoinId");
                dt.Columns.Remove("JoinCateId");
                dt.Columns.Remove("TicketId");
                dt.Columns["RowIndex"].ColumnName = SR.GetResource("所在行号");

                dt.TableName = tableName;
                foreach (DataRow row in dt.Rows)
                {
                    int tIndex;
                    // Each stored row number is shifted up by one, e.g. 0 becomes 1; values that
                    // do not parse as integers are left unchanged.
                    if (int.TryParse(row[SR.GetResource("所在行号")]?.ToString(), out tIndex))
                    {
                        row[SR.GetResource("所在行号")] = tIndex + 1;
                    }
                }
                dt.Columns[SR.GetResource("所在行号")].SetOrdinal(0);
                if (!isSuccess)
                {
                    dt.Columns[SR.GetResource("失败原因")].SetOrdinal(1);
                }
                ExportHelper.ExportDataTableToExcel(dt, fileName);
                this.ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                CurrentView.ShowMessage(SR.GetResource("导出成功！"), "提示");
            }, true)
            .Run();
        }

        /// <summary>
        /// 刷新导入日志列表完成事件
        /// </summary>
        public event EventHandler RefreshImportLogsCompleted;

        /// <summary>
        /// 刷新导入日志列表
        /// </summary>
        public void RefreshImportLogs()
        {
            WorkExecuter.Process(() =>
            {
                this.ShowProgress(0, SR.GetResource("正在刷新数据..."), true);
                ((IImportJoinLogModel)this.CurrentModel).RefreshByEventId(ApplicationFramework.CurrentEvent.EventId);
                this.ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                // Subscribers are told only after the reload finishes.
                if (this.RefreshImportLogsCompleted != null)
                {
                    this.RefreshImportLogsCompleted(this, new EventArgs());
                }
            }, true)
            .Run();
        }

    }
}
