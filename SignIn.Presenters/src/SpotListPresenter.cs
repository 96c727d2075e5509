/*
 * Presenter for the spot list screen: it pages spots for the view and runs spot maintenance for
 * the current event. Each operation wraps its work in WorkExecuter.Process and reports progress
 * through the view. A Completed callback then updates the view or raises OnSpotUpdated or
 * SpotListRefreshed. RefreshAllSpots is the broad reload: it pulls event info, spots, groups,
 * event data and chest card templates in turn. It then points the application's current event and
 * active spot at the fresh copies.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.ViewInterfaces;
using System.Collections.Generic;
using System.Linq;
using SignIn.Framework.ServiceVisitors;
using System;
using System.Data;
using SignIn.Framework.Helper;
using SignIn.Framework;
using System.Windows.Forms;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;
using SignIn.Presenters.DataSynchronizer;

namespace SignIn.Presenters
{
    /// <summary>
    /// 签到点列表界面的Presenter
    /// </summary>
    public class SpotListPresenter : AbstractSuppotPagingPresenter<CLSpot>
    {
        public SpotListPresenter(ISpotListView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISpotModel>()) { }

        protected override void PageMoveTo(int pageIndex)
        {
            // The slice comes from the view's CurrentPageIndex and PageSize, not from pageIndex:
            // spots are sorted by Title, so page 3 with a size of 20 skips 40 and takes 20.
            var currentView = CurrentView;
            IList<CLSpot> allSpots = new List<CLSpot>();
            var re = new List<CLSpot>();
            WorkExecuter.Process(() =>
            {
                // A null result from the model is treated as an empty list, giving a total of 0.
                allSpots = CurrentModel.GetAllByFilter(currentView.CurrentCondition) ?? new List<CLSpot>();
                re = allSpots.OrderBy(t => t.Title).Skip((currentView.CurrentPageIndex - 1) * currentView.PageSize).Take(currentView.PageSize).ToList();
            }).Completed(() =>
            {
                currentView.Total = allSpots.Count;
                currentView.Entites = re;
            }).Run();

        }

        public void StopAllSpot()
        {
            // Spots are disabled first and then reloaded, so the model holds the stopped state
            // before OnSpotUpdated is raised.
            WorkExecuter.Process(() =>
            {
                var spotModel = (ISpotModel)CurrentModel;
                CurrentView.ShowProgress(40, SR.GetResource("正在禁用所有签到点信息..."));
                spotModel.StopEventAllSpot(ApplicationFramework.CurrentEvent.EventId);
                CurrentView.ShowProgress(80, SR.GetResource("正在刷新所有签到点信息..."));
                spotModel.RefreshEventSpots(ApplicationFramework.CurrentEvent.EventId);
                CurrentView.ShowProgress(100, "");
            }).Completed(() =>
            {
                if (OnSpotUpdated != null)
                {
                    OnSpotUpdated.Invoke(this, new EventArgs());
                }
            }).Run();
        }

        public event EventHandler OnSpotUpdated;

        public event EventHandler SpotListRefreshed;

        public void RefreshAllSpots()
        {
            // Nothing is refreshed unless server sync is allowed or the client is a LAN client.
            bool needRefresh = ApplicationFramework.CurrentParameter.IsAllowSyncServerData ||
                               ApplicationFramework.CurrentParameter.IsLanClient;
            if (!needRefresh) return;

            WorkExecuter.Process(() =>
            {
                ShowProgress(5, SR.GetResource("正在刷新会议信息..."));
                var eventId = ApplicationFramework.CurrentEvent.EventId;
                var evet = BusinessInterfaceVisitor.GetInterface<IEventModel>().RefrshEventInfo(eventId, false);

                // The user's table view config is only attached for a signed-in user with a
                // positive id; the refreshed event then replaces the current event.
                if (ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.UserId > 0)
                {
                    ShowProgress(10, SR.GetResource("正在下载自定义表格信息..."));
                    var viewModel = BusinessInterfaceVisitor.GetInterface<IEventJoinListTableColumnsModel>();
                    evet.ViewConfig = viewModel.GetUserEventConfigInfo(evet.EventId,
                        ApplicationFramework.CurrentUser.UserId);
                }
                ApplicationFramework.ChangeCurrentEvent(evet);

                ShowProgress(20, SR.GetResource("正在刷新签到点数据..."));
                var list = ((ISpotModel)CurrentModel).RefreshEventSpots(eventId) ?? new List<CLSpot>();
                list = list.Where(t => !t.IsRecycled).ToList();
                // Recycled spots are dropped, then the active spot is swapped for the refreshed
                // instance with the same SpotId; if it is no longer listed, FirstOrDefault passes
                // null. With an empty list the active spot is left as it is.
                if (ApplicationFramework.ActivedSpot != null && list.Any())
                {
                    ApplicationFramework.ChangeActivedSpot(
                        list.FirstOrDefault(t => t.SpotId == ApplicationFramework.ActivedSpot.SpotId));
                }

                ShowProgress(30, SR.GetResource("正在刷新签到点分组数据..."));
                var spotGroupModel = BusinessInterfaceVisitor.GetInterface<ISpotGroupModel>();
                // Clearing before GetSpotGroupList makes the group model reload; the returned list
                // itself is not used here.
                spotGroupModel.Clear();
                spotGroupModel.GetSpotGroupList(eventId, null);

                ShowProgress(50, SR.GetResource("正在刷新会议数据..."));
                // A synchronizer set on ApplicationFramework takes precedence; otherwise the
                // default NewEventDataSynchronizer runs with this view.
                if (ApplicationFramework.EventDataSynchronizer != null)
                    ApplicationFramework.EventDataSynchronizer.SynchronizeEventData(eventId);
                else
                    NewEventDataSynchronizer.Default.SynchronizeEventData(eventId, CurrentView);

                ShowProgress(90, SR.GetResource("正在刷新胸卡模板数据..."));
                var chestCardModel = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>();
                chestCardModel.RefreshByEventId(eventId);

                // Face upload only runs when EventFaceAuthorzier reports face enabled and
                // Builtin.IsOpenFaceUpload is set.
                if (ApplicationFramework.EventFaceAuthorzier.IsEnabledFace() && Builtin.IsOpenFaceUpload)
                {
                    var joins = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().
                        GetNeedUploadToFaceStoreJoins(eventId);
                    if (joins.Any())
                    {
                        // The same new GUID string goes to the status bar notification and to
                        // VerifyJoinsFace, tying the background task display to this verification
                        // run; the notification also carries the join count.
                        var uid = Guid.NewGuid().ToString();
                        ApplicationFramework.Notify<AttchBackgroundTask2StatusBarEventArgs>("AttchBackgroundTask2StatusBar",
                            new AttchBackgroundTask2StatusBarEventArgs(uid, joins.Count));

                        FaceIdentify.JoinFaceVerification.Default.VerifyJoinsFace(joins,uid);
                    }
                }

                ShowProgress(100, "");

            }).Completed(() =>
            {
                if (SpotListRefreshed != null)
                {
                    SpotListRefreshed.Invoke(this, new EventArgs());
                }
            }, true).Run();
        }

        public void RestoreSpot(CLSpot spot)
        {
            // Restoring is skipped in offline, partial-client and LAN-client modes.
            if (ApplicationFramework.CurrentParameter.IsOffline || ApplicationFramework.CurrentParameter.IsPartialClient ||
                ApplicationFramework.CurrentParameter.IsLanClient) return;

            WorkExecuter.Process(() =>
            {
                var spotModel = (ISpotModel)CurrentModel;
                CurrentView.ShowProgress(0, SR.GetResource("正在还原签到点..."));
                // The cached copy is reloaded by SpotId, marked not recycled and flagged
                // NeedUpload before being saved back.
                var cacheSpot = spotModel.GetModelByBusinessId(spot.SpotId);
                if (cacheSpot != null)
                {
                    cacheSpot.IsRecycled = false;
                    cacheSpot.NeedUpload = true;
                }
                spotModel.AddOrUpdate(cacheSpot);
                CurrentView.ShowProgress(100, "");
            }).Completed(() =>
            {
                if (OnSpotUpdated != null)
                {
                    OnSpotUpdated.Invoke(this, new EventArgs());
                }
            }, true).Run();
        }

        public void SaveMaxPrintCardCount(List<CLSpot> spots, long eventMaxCount = -1)
        {
            // An eventMaxCount of -1 leaves the event limit unchanged; with no spots as well there
            // is nothing to save.
            if ((spots == null || !spots.Any()) && eventMaxCount == -1) return;

            WorkExecuter.Process(() =>
            {
                //设置会议
                if (eventMaxCount != -1)
                {
                    ShowProgress(50, SR.GetResource("正在保存会议数据..."));
                    // The event limit is saved on the cached event and copied onto CurrentEvent,
                    // but only when the cached event exists.
                    var cacheEvent = EventInterface.GetModelByBusinessId(ApplicationFramework.CurrentEvent.EventId);
                    if (cacheEvent != null)
                    {
                        cacheEvent.JoinMaxSignInPrintCount = eventMaxCount;
                        EventInterface.AddOrUpdate(cacheEvent);
                        ApplicationFramework.CurrentEvent.JoinMaxSignInPrintCount = eventMaxCount;
                    }
                }

                //设置签到点
                if (spots != null && spots.Any())
                {
                    ShowProgress(80, SR.GetResource("正在保存签到点数据..."));
                    var spotModel = (ISpotModel)CurrentModel;
                    foreach (var spot in spots)
                    {
                        spotModel.AddOrUpdate(spot);

                        // Keeps the in-memory active spot's print limit in step with a saved spot
                        // that has the same SpotId.
                        if (ApplicationFramework.ActivedSpot != null && ApplicationFramework.ActivedSpot.SpotId == spot.SpotId)
                        {
                            ApplicationFramework.ActivedSpot.JoinMaxSignInPrintCount = spot.JoinMaxSignInPrintCount;
                        }
                    }
                }

                ShowProgress(100, "");
            }).Completed(() =>
            {
                ((ISpotListView)CurrentView).ResetQuery();
            }, true).Run();
        }

        public override void ExportToExcelFile(string path)
        {
            WorkExecuter.Process(() =>
            {
                ShowProgress(20, SR.GetResource("正在查询数据..."));
                // Exports every spot of the current event, not only the current page or filter;
                // the variable named joins holds spots.
                var joins = ((ISpotModel)CurrentModel).GetEventSpots(ApplicationFramework.CurrentEvent.EventId);
                ShowProgress(50, SR.GetResource("正在创建表格..."));
                var dt = new DataTable(SR.GetResource("签到点列表"));
                dt.Columns.Add(SR.GetResource("签到点名称"));
                dt.Columns.Add(SR.GetResource("签到点类型"));
                dt.Columns.Add(SR.GetResource("负责人"));
                dt.Columns.Add(SR.GetResource("负责手机"));
                dt.Columns.Add(SR.GetResource("登录账号"));
                dt.Columns.Add(SR.GetResource("登录密码"));
                dt.Columns.Add(SR.GetResource("开始时间"));
                dt.Columns.Add(SR.GetResource("结束时间"));
                dt.Columns.Add(SR.GetResource("签到地点"));
                foreach (var spot in joins)
                {
                    // Values follow the nine columns above in order; MiniMeeting spots show a
                    // localized label and other types their enum name, and times use the 24-hour
                    // yyyy-MM-dd HH:mm format.
                    var row = new object[]
                    {
                        spot.Title, spot.SpotType==Common.Enums.HYEnum.ScanSpotType.MiniMeeting?SR.GetResource("分会场"):spot.SpotType.ToString(),spot.Names,spot.Mobile, spot.LoginId,
                        spot.Password,spot.SignInStartTime.ToString("yyyy-MM-dd HH:mm"), spot.SignInEndTime.ToString("yyyy-MM-dd HH:mm"),spot.Address
                    };
                    dt.Rows.Add(row);
                }
                ShowProgress(90, SR.GetResource("正在导出数据..."));
                ExportHelper.ExportDataTableToExcel(dt, path);
                ShowProgress(100, "");
            }).Completed(() =>
            {
                CurrentView.ShowMessage(SR.GetResource("导出成功！"));
            }).Run();
        }
    }
}
