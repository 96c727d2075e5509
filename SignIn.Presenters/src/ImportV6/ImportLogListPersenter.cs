/*
 * Presents the import log list for the current event. RefreshImportLogs reloads the logs through
 * the model and then resets the view's query. ExportToExcelFile picks the logs to export, counts
 * outcomes per log, fills a DataTable with one row per log, and writes it to an Excel file. Both
 * methods queue their work on WorkExecuter, with a Completed callback chained before Run. Two
 * helpers turn a size and an ImportState into display text.
 */
using System;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity.Import;
using SignIn.Framework;
using System.IO;
using System.Data;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;
using SignIn.Framework.ServiceVisitors;


namespace SignIn.Presenters.ImportV6
{
    /// <summary>
    /// Paging and the shared view/model state come from AbstractSuppotPagingPresenter. The model is
    /// the IImportJoinLogModel obtained from BusinessInterfaceVisitor.
    /// </summary>
    public class ImportLogListPersenter : AbstractSuppotPagingPresenter<ImportJoinLog>
    {
        public ImportLogListPersenter(IImportJoinLogListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IImportJoinLogModel>())
        {

        }

        public void RefreshImportLogs()
        {
            this.WorkExecuter.Process(() =>
                {
                    var model = (IImportJoinLogModel)this.CurrentModel;
                    ShowProgress(20, SR.GetResource("正在同步数据..."));
                    // Reloads only the logs of ApplicationFramework.CurrentEvent, so a current
                    // event must be set before this runs.
                    model.RefreshByEventId(ApplicationFramework.CurrentEvent.EventId);
                    ShowProgress(100);
                }
              ).Completed(() =>
              {
                  ((IImportJoinLogListView)this.CurrentView).ResetQuery();
              }).Run();
        }

        public override void ExportToExcelFile(string path)
        {
            this.WorkExecuter.Process(() =>
               {

                   ShowProgress(0, SR.GetResource("正在查询数据..."));

                   var view = (IImportJoinLogListView)this.CurrentView;
                   var model = ((IImportJoinLogModel)this.CurrentModel);

                   // By default only the selected logs are exported.
                   var exportLogs = view.SelectedLogs;
                   if (view.IsSelectedAllPage)
                   {
                       // If every matching log is already loaded (Total equals Entites.Count), the
                       // loaded list is reused. Otherwise all logs matching CurrentCondition are
                       // fetched again from the model.
                       if (view.Total == view.Entites.Count)
                       {
                           exportLogs = view.Entites.ToList();
                       }
                       else
                       {
                           exportLogs = model.GetAllByFilter(view.CurrentCondition).ToList();
                       }


                   }
                   ShowProgress(0, SR.GetResource("正在导出数据..."));
                   var table = new DataTable(SR.GetResource("批量添加记录"));
                   table.Columns.Add(SR.GetResource("文件名称"));
                   table.Columns.Add(SR.GetResource("导入时间"));
                   table.Columns.Add(SR.GetResource("文件大小"));
                   table.Columns.Add(SR.GetResource("总条数"));
                   table.Columns.Add(SR.GetResource("导入成功"));
                   table.Columns.Add(SR.GetResource("导入失败"));
                   table.Columns.Add(SR.GetResource("未执行"));
                   table.Columns.Add(SR.GetResource("操作账号"));

                   foreach (var item in exportLogs)
                   {
                       // Logs whose SaveChangeType is None keep CanImportRowCount as their success
                       // count and 0 as failCount.
                       var successCount = item.CanImportRowCount;
                       var failCount = 0;
                       if (item.SaveChangeType!= ImportSaveChangeType.None)
                       {
                           var dv = item.ImportData.DefaultView;

                           // Error-free rows with JoinId 0 are new rows, and those with JoinId > 0
                           // are update rows. The filter stays set on ImportData's DefaultView
                           // afterwards.
                           dv.RowFilter = "ErrorMessage = '' AND JoinId = 0";
                           var newTable = dv.ToTable();
                           dv.RowFilter = "ErrorMessage = '' AND JoinId > 0";
                           var updateTable = dv.ToTable();
                           // For a New save, the update rows go into failCount, and for Update the
                           // reverse. Example: AllRowCount 10, with 6 new and 3 update rows, saved
                           // as New, gives 6, 3 and 10-6-3=1.
                           if (item.SaveChangeType == ImportSaveChangeType.New)
                           {
                               successCount = newTable.Rows.Count;
                               failCount = updateTable.Rows.Count;
                           }
                           else if (item.SaveChangeType == ImportSaveChangeType.Update)
                           {
                               successCount = updateTable.Rows.Count;
                               failCount = newTable.Rows.Count;
                           }                        
                       }

                       // The values are added positionally, so their order decides which column
                       // each lands in.
                       var rowValue = new object[]{
                           Path.GetFileName(item.SourceFileName),
                           item.SubmitTime.ToString("yyyy-MM-dd HH:mm"),
                           GetFormatedFileSize(item.FileSize),
                           item.AllRowCount + SR.GetResource("条"),
                           successCount + "条",
                           (item.AllRowCount - successCount - failCount) + SR.GetResource("条"),
                           failCount + SR.GetResource("条"),
                           item.UserAccount
                       };
                       table.Rows.Add(rowValue);
                   }

                   ExportHelper.ExportDataTableToExcel(table, path);
                   ShowProgress(100);
               }).Completed(() =>
               {
                   CurrentView.ShowMessage(SR.GetResource("导出成功！"), "提示");
               }).Run();

        }

        /// <summary>
        /// Takes a size in KB. Example: 2048 gives "2.00MB". Exactly 1048576 is not greater than
        /// the threshold, so it gives "1024.00MB". 500 gives "500KB".
        /// </summary>
        public string GetFormatedFileSize(double kbSize)
        {
            if (kbSize > 1048576.0)
            {
                return (kbSize / 1048576.0).ToString("F2") + "GB";
            }
            if (kbSize > 1024.0)
            {
                return (kbSize / 1024.0).ToString("F2") + "MB";
            }

            return kbSize + "KB";
        }

        /// <summary>
        /// Any ImportState not listed in the switch returns an empty string.
        /// </summary>
        public string GetImportStateDesc(ImportState state)
        {
            var stateDesc = "";

            switch (state)
            {
                case ImportState.Waiting:
                    stateDesc = "未执行";
                    break;
                case ImportState.Executing:
                    stateDesc = "正在导入";
                    break;
                case ImportState.Error:
                    stateDesc = "执行错误";
                    break;
                case ImportState.Completed:
                    stateDesc = "导入完成";
                    break;
                case ImportState.Cancelled:
                    stateDesc = "已取消";
                    break;
            }

            return stateDesc;
        }
    }
}
