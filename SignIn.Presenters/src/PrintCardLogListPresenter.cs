/*
 * Lists the current event's print-card logs with paging from the base class, and adds a full
 * resync and an Excel export. RefreshPrintCardLogs runs a fixed order in background work: it
 * uploads pending logs, clears the model, downloads all logs for the event, and then tells the
 * view to reset its query. Export reads every log of the current event and writes it to an Excel
 * file, using a map from column header to property name.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Presenters
{
    public class PrintCardLogListPresenter : AbstractSuppotPagingPresenter<PrintCardLog>
    {
        public PrintCardLogListPresenter(IPrintCardLogListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>())
        {

        }

        /// <summary>
        /// Synchronous lookup of spots for whatever event id is passed, not only the current event.
        /// </summary>
        public IList<CLSpot> GetEventSpots(long eventId)
        {
            return BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetEventSpots(eventId);
        }

        public void RefreshPrintCardLogs()
        {
            WorkExecuter.Process(() =>
                {
                    long eventId = ApplicationFramework.CurrentEvent.EventId;
                    var model = CurrentModel as IPrintCardLogModel;
                    ShowProgress(0, SR.GetResource("正在上传相关记录..."));
                    // The upload runs before Clear, so the records GetNeedUploadData returns are
                    // sent before the model is cleared and reloaded.
                    IList<PrintCardLog> logs = model.GetNeedUploadData(eventId);
                    // The upload call is skipped when nothing is pending.
                    if (logs.Any())
                    {
                        model.UploadPrintLogs(logs);
                    }
                    ShowProgress(0, SR.GetResource("正在清除旧记录..."));
                    model.Clear();
                    ShowProgress(0, SR.GetResource("正在下载所有记录..."));
                    model.RefreshEventAllPrintCardLogs(eventId);
                    ShowProgress(100, "");
                }).Completed(() =>
                { 
                    // After the download, the view's query is reset so the list is queried again
                    // against the new data.
                    ShowProgress(100, ""); 
                    (CurrentView as IPrintCardLogListView).ResetQuery();
                }).Run();

        }

        public void Export(string filePath)
        {
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在导出..."));
                List<PrintCardLog> logs = (CurrentModel as IPrintCardLogModel).GetEventAllPrintCardLogs(ApplicationFramework.CurrentEvent.EventId).ToList();
                // Each key is a column header written to the sheet, and each value is the
                // PrintCardLog property read for that column.
                Dictionary<string, string> filted = new Dictionary<string, string>();
                filted.Add("姓名", "JoinName");
                filted.Add("手机", "JoinMobile");
                filted.Add("邮箱", "JoinEmail");
                filted.Add("打印时间", "PrintTime");
                filted.Add("签到点", "SpotName");
                filted.Add("操作人", "PrintOperater");
                filted.Add("来源", "PrintOperationType");
                filted.Add("备注", "Remark");
                ExportHelper.ExportDataListToExcel(logs, filted, filePath);
                ShowProgress(100, "");
            })
            .Completed(() =>
                {
                    CurrentView.ShowMessage(SR.GetResource("导出成功！"), "提示");
                })
            .Run();
        }
    }
}
