/*
 * Manages print task groups. The presenter pages through groups, deletes them, starts, stops or
 * prints single users through PrintTaskManager.Instance, and syncs scan logs for a spot.
 * StartPrintTask marks the chosen users as waiting, saves the group, and starts printing on the UI
 * thread through UiInvoke; Completed then refreshes the view's page and broadcasts
 * StartPrintTaskGroup. Stopping and single-user printing run directly on the caller's thread.
 * RefreshEventSpotAllScanLogs updates the passed DataSyncInfo in place and raises
 * RefreshSpotScanLogsSuccessed when done.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Presenters.Print;

namespace SignIn.Presenters
{
    /// <summary>
    /// 打印任务分组列表Presenter类。
    /// </summary>
    public class PrintGroupListPresenter : AbstractSuppotPagingPresenter<CLPrintGroup>
    {
        /// <summary>
        /// 初始化一个打印任务分组列表Presenter类实例。
        /// </summary>
        /// <param name="view">需实现的View的接口实例。</param>
        public PrintGroupListPresenter(IPrintTaskListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IPrintGroupModel>())
        {
        }

        /// <summary>
        /// 删除打印任务序列。
        /// </summary>
        /// <param name="entity">需删除的打印任务序列实例。</param>
        public void Delete(CLPrintGroup entity)
        {
            // Deletes by the group's UUId in background work, then refreshes the view's current
            // page so the removed row disappears.
            WorkExecuter.Process(() =>
            {
                (CurrentModel as IPrintGroupModel).Delete(entity.UUId);
            }).Completed(() =>
            {
                (CurrentView as IPrintTaskListView).RefreshCurrentPage();
            }).Run();
        }

        /// <summary>
        /// 开始指定打印任务组
        /// </summary>
        /// <param name="uuid">开始的打印任务组唯一标识。</param>
        /// <param name="printAll">强制打印全部，即扫描记录数据为0也一样打印。</param>
        public void StartPrintTask(string uuid, bool printAll = false)
        {
            IPrintGroupModel model = (IPrintGroupModel)this.CurrentModel;
            // An unknown uuid returns null. The method then does nothing: no background work, no
            // refresh and no notification.
            CLPrintGroup entity = model.GetModelByUuid(uuid);
            if (entity != null)
            {
                WorkExecuter.Process(() =>
                {
                    // Without printAll, only users with PrintCount <= 0 are selected, so counts
                    // [0, 2, -1] select the first and third users. With printAll, every user is
                    // selected.
                    var allUsers = printAll ? entity.UserList.ToList() : entity.UserList.Where(t => t.PrintCount <= 0).ToList();
                    if (allUsers.Any())
                    {
                        entity.PrintStatu = (int)PrintCardStatus.正在打印;
                        foreach (var item in allUsers)
                        {
                            // This repeats the selection test, so every selected user is set to
                            // waiting.
                            if (item.PrintCount <= 0 | printAll)
                            {
                                item.PrintStatus = (int)PrintCardStatus.等待打印;
                            }
                        }
                        // The new group and user statuses are saved before the print manager is
                        // started with the same entity.
                        model.AddOrUpdate(entity);
                        // Starting the print group is marshalled onto the UI thread through the
                        // view.
                        CurrentView.UiInvoke(() =>
                        {
                            PrintTaskManager.Instance.StartPrintNewTaskGroup(entity);
                        });
                    }
                    else
                    {
                        // When no user qualifies, the group is marked finished, saved, and no
                        // printing starts. Completed still refreshes the page and sends the
                        // notification.
                        entity.PrintStatu = (int)PrintCardStatus.打印完成;
                        model.AddOrUpdate(entity);
                    }
                }).Completed(() =>
                {
                    (CurrentView as IPrintTaskListView).RefreshCurrentPage();
                    // This notification fires in both branches and carries the group entity.
                    ApplicationFramework.Notify<OnStartedPrintGroupEventArgs>("StartPrintTaskGroup", new OnStartedPrintGroupEventArgs(entity));
                }).Run();
            }
        }

        /// <summary>
        /// 停止指定打印任务组。
        /// </summary>
        /// <param name="uuid">要停止的打印任务组的唯一编号。</param>
        public void StopPrintTask(string uuid)
        {
            // An unknown uuid is ignored and nothing is stopped.
            CLPrintGroup group = (this.CurrentModel as IPrintGroupModel).GetModelByUuid(uuid);
            if (group != null)
            {
                PrintTaskManager.Instance.StopPrintTaskGroup(group);
            }
        }

        /// <summary>
        /// 打印单个人的打印任务。
        /// </summary>
        /// <param name="groupUuid">指定的打印任务组唯一标识。</param>
        /// <param name="userUuid">指定的打印任务接收人员唯一标识。</param>
        public void PrintSingleUser(string groupUuid, string userUuid)
        {
            CLPrintGroup group = GetPrintGroup(groupUuid);
            if (group != null)
            {
                // The user is matched by UUId within this group only. If there is no match,
                // nothing is changed or printed.
                CLPrintUser user = group.UserList.FirstOrDefault(t => t.UUId == userUuid);
                if (user != null)
                {
                    // The user is set to waiting and the whole group is saved before the single
                    // print is handed to the manager.
                    user.PrintStatus = (int)PrintCardStatus.等待打印;
                    CurrentModel.AddOrUpdate(group);
                    PrintTaskManager.Instance.PrintSingleUser(group, user);
                }
            }
        }

        #region 扫描记录
        /// <summary>
        /// 获取指定打印任务组。
        /// </summary>
        /// <param name="uuid">打印任务组唯一标识。</param>
        /// <returns>得到打印任务组实例。</returns>
        public CLPrintGroup GetPrintGroup(string uuid)
        {
            // Returns null when no group has this uuid; the callers above check for that.
            return ((IPrintGroupModel)CurrentModel).GetModelByUuid(uuid);
        }

        /// <summary>
        /// Synchronous lookup of the spots of the current event.
        /// </summary>
        public IList<CLSpot> GetEventAllSpots()
        {
            return BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetEventSpots(ApplicationFramework.CurrentEvent.EventId);
        }

        /// <summary>
        /// 刷新指定活动的指定签到点的所有选到记录信息。
        /// </summary>
        /// <param name="spot">需刷新的签到点实例。</param>
        /// <param name="dataSyncInfo">需刷新的活动同步信息。</param>
        public void RefreshEventSpotAllScanLogs(CLSpot spot, DataSyncInfo dataSyncInfo)
        {
            WorkExecuter.Process(() =>
            {
                IScanLogModel scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
                CurrentView.ShowProgress(0, SR.GetResource("正在同步签到记录..."));
                // Fetches the logs newer than LastSyncMaxLogId for the sync info's event and the
                // spot's SpotId.
                IList<CLScanLog> logs = scanLogModel.GetNewLogs(dataSyncInfo.EventId, spot.SpotId, dataSyncInfo.LastSyncMaxLogId);
                // DataSyncInfo changes only if at least one non-deleted log came back. The time is
                // the maximum UpdateTime among non-deleted logs, but the count includes deleted
                // ones. With 3 logs, one of them deleted, the count is 3 and the time comes from
                // the other two.
                if (logs.Any(t => !t.IsDeleted))
                {
                    dataSyncInfo.LastSyncScanLogUpdateTime = logs.Where(t => !t.IsDeleted).Select(t => t.UpdateTime).Max();
                    dataSyncInfo.LastSyncLogCount = logs.Count;
                }
                CurrentView.ShowProgress(100, "");
            }).Completed(() =>
            {
                // Raised with empty EventArgs once the work step has finished.
                if (RefreshSpotScanLogsSuccessed != null)
                {
                    RefreshSpotScanLogsSuccessed(this, new EventArgs());
                }
            }).Run();
        }

        public event EventHandler RefreshSpotScanLogsSuccessed;
        #endregion
    }
}
