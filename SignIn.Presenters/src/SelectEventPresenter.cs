/*
 * Lists meetings page by page and switches the application to the one the user picks. PageMoveTo
 * reads the view's filter and counts the matches. At 300 or fewer it loads every match, then sorts
 * and pages them in memory; above that it asks the model for a single page. Either way it hands
 * the rows to the view on the UI thread. ChangeSelectedEvent runs in a background worker: it
 * checks local-mode data, refreshes the event and, outside local mode, downloads attendees, spots,
 * card designs and table settings before switching the current event, then raises EventSelected.
 * RefreshUserAllEvents reloads the user's meetings and raises EventRefreshCompleted.
 */
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SignIn.Framework.Constants;
using SignIn.Presenters.Print.CardDesign;

namespace SignIn.Presenters
{
    /// <summary>
    /// 设置会议信息表示器
    /// </summary>
    public class SelectEventPresenter : AbstractSuppotPagingPresenter<CLEvent>
    {
        /// <summary>
        /// 初始化 <see cref="SelectEventPresenter"/> 的新实例
        /// </summary>
        public SelectEventPresenter(ISelectEventView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IEventModel>())
        {
        }

        #region 重载

        /// <summary>
        /// 页码改变
        /// </summary>
        /// <param name="pageIndex">索引</param>
        protected override void PageMoveTo(int pageIndex)
        {
            var view = CurrentView as ISelectEventView;
            var model = CurrentModel as IEventModel;
            // The count does two jobs: it picks the loading branch below and becomes view.Total.
            var count = model.GetListCountByFilter(view.CurrentCondition);
            IList<CLEvent> data;
            // At or below 300 matches, the whole filtered list is fetched so that ordering and
            // paging happen locally.
            if (count <= 300)
            {
                var list = model.GetAllByFilter(view.CurrentCondition);
                // Only the "EventId" key sorts by id; any other key sorts by LastActivedTime.
                if (view.CurrentCondition.OrderBy.OrderKeyName == "EventId")
                {
                    list = view.CurrentCondition.OrderBy.OrderBy == OrderByType.Desc
                        ? list.OrderByDescending(t => t.EventId).ToList()
                        : list.OrderBy(t => t.EventId).ToList();
                }
                else
                {
                    // In this branch only, events whose LastActivedTime is 0 or less are dropped
                    // before sorting.
                    list = list.Where(t => t.LastActivedTime > 0).ToList();
                    list = view.CurrentCondition.OrderBy.OrderBy == OrderByType.Desc
 ? list.OrderByDescending(t => t.LastActivedTime).ToList()
 : list.OrderBy(t => t.LastActivedTime).ToList();
                }
                // Page numbers are 1-based and come from view.CurrentPageIndex. For example, page
                // 3 with PageSize 20 skips 40 rows and takes rows 41 to 60.
                data =
                    list.Skip((view.CurrentPageIndex - 1) * view.PageSize)
                        .Take(view.PageSize)
                        .ToList();
            }
            else
            {
                // Above the threshold the model does the paging, so none of the local ordering or
                // LastActivedTime filtering above is applied here.
                var pageDto = model.GetPagerByFilter(view.CurrentCondition, view.CurrentPageIndex, view.PageSize);
                data = pageDto.Data;
            }
            // Total and Entites are set together inside one UI call, so the view never shows a
            // count from one query next to rows from another.
            UiInvoke(() =>
            {
                view.Total = count;
                view.Entites = data;
            });
        }

        /// <summary>
        /// Acts only in local mode, and there it throws "host not in this meeting" when the event
        /// lacks Fields or JoinCates. It first trusts the passed object; only if that object lacks
        /// either list does it reload the stored copy by EventId, and it throws if the stored copy
        /// also lacks either. Outside local mode it never throws.
        /// </summary>
        private void EnsureServerInThisEvent(CLEvent thisEvent)
        {
            if (ApplicationFramework.IsLocalModel)
            {
                if (thisEvent.Fields == null || thisEvent.Fields.Count <= 0 || thisEvent.JoinCates == null ||
                    thisEvent.JoinCates.Count <= 0)
                {
                    var content =
                        (CurrentModel as IEventModel).GetModelByBusinessId(thisEvent.EventId);
                    if (content == null || content.Fields == null || content.Fields.Count <= 0 ||
                        content.JoinCates == null || content.JoinCates.Count <= 0)
                    {
                        throw new SignInBaseException("主机未进入此会议！", null);
                    }
                }
            }
        }

        /// <summary>
        /// 改变选中的会议
        /// </summary>
        /// <param name="newEvent">选中的新会议</param>
        public void ChangeSelectedEvent(CLEvent newEvent)
        {
            // The whole switch runs through WorkExecuter; its Completed callback raises
            // EventSelected with the id of the event that was passed in, not the refreshed copy.
            WorkExecuter.Process(() =>
            {
                // The check runs before any progress message or download, so a local-mode failure
                // stops the switch before the event is refreshed.
                EnsureServerInThisEvent(newEvent);
                var model = CurrentModel as IEventModel;
                ShowProgress(20, SR.GetResource("正在下载会议信息..."), true);
                // This first refresh decides whether the event exists at all; a null result falls
                // through to the exception in the else branch.
                var eventItem = model.RefrshEventInfo(newEvent.EventId,false);
                if (eventItem != null)
                {
                    if (!ApplicationFramework.IsLocalModel)
                    {
                        // Outside local mode the refreshed event is marked IsTemp and made current
                        // straight away, before attendee, spot and card-design data are
                        // downloaded. A second refreshed copy replaces it at the end.
                        eventItem.IsTemp = true;
                        ApplicationFramework.ChangeCurrentEvent(eventItem);
                        ShowProgress(50, SR.GetResource("正在下载参会者信息..."), true);
                        // The framework's synchronizer is used when one is set; otherwise the
                        // default NewEventDataSynchronizer is used, which also receives the
                        // current view.
                        if (ApplicationFramework.EventDataSynchronizer != null)
                        {
                            ApplicationFramework.EventDataSynchronizer.SynchronizeEventData(eventItem.EventId, true);
                        }
                        else
                        {
                            NewEventDataSynchronizer.Default.SynchronizeEventData(eventItem.EventId, CurrentView, true);
                        }
                        
                        ShowProgress(65, SR.GetResource("正在下载签到点信息..."), true);
                        BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetEventSpots(eventItem.EventId);
                        ShowProgress(75, SR.GetResource("正在下载胸卡模板数据..."), true);
                        var designs =
                            BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>().RefreshByEventId(eventItem.EventId, 0);
                        // The card design center is refreshed only when the model returns a design
                        // collection.
                        if (designs != null)
                        {
                            EventCardDesignCenter.Instance.Refresh(designs);
                        }
                        //最后刷新会议信息
                        var refreshedEventItem =
                            model.RefrshEventInfo(newEvent.EventId,false);
                        // The event is read again after all the downloads, and that copy becomes
                        // current; a null result here fails with the same network message as the
                        // first refresh.
                        if (refreshedEventItem == null)
                        {
                            throw new SignInBaseException(SR.GetResource("未检测到会议，请检查网络连接！"), null);
                        }
                        // IsNotShowImportNotify is carried from the caller's object onto the fresh
                        // copy only when it is true; a false value never overrides what the
                        // refresh returned.
                        if (newEvent.IsNotShowImportNotify)
                        {
                            refreshedEventItem.IsNotShowImportNotify = true;
                        }
                        // Per-user column settings are fetched only when a user is logged in with
                        // a UserId above 0; otherwise ViewConfig keeps whatever the refresh
                        // returned.
                        if (ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.UserId > 0)
                        {
                            ShowProgress(95, SR.GetResource("正在下载自定义表格信息..."), true);
                            var userJoinListTableColumnsModel = BusinessInterfaceVisitor.GetInterface<IEventJoinListTableColumnsModel>();
                            refreshedEventItem.ViewConfig = userJoinListTableColumnsModel.GetUserEventConfigInfo(eventItem.EventId, ApplicationFramework.CurrentUser.UserId);
                        }
                        ShowProgress(99, SR.GetResource("正在切换会议信息..."), true);
                        eventItem = refreshedEventItem;
                    }
                    // In local mode the first refreshed item becomes current unchanged. Outside
                    // local mode the second, fully refreshed item does.
                    ApplicationFramework.ChangeCurrentEvent(eventItem);
                }
                else
                {
                    throw new SignInBaseException(SR.GetResource("未检测到会议，请检查网络连接！"), null);
                }
                // Progress reaches 100 through the view directly, only after the current event has
                // been changed.
                CurrentView.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                if (EventSelected != null)
                {
                    EventSelected(this, new Framework.EventArgs.EventSelectedEventArgs(newEvent.EventId));
                }
            }).Run();
        }
        /// <summary>
        /// 刷新当前用户的所有会议
        /// </summary>
        public void RefreshUserAllEvents()
        {
            // Requires ApplicationFramework.CurrentUser to be set, since its UserId is read
            // without a check. EventRefreshCompleted is raised from the Completed callback.
            WorkExecuter.Process(() =>
            {
                var model = CurrentModel as IEventModel;
                CurrentView.ShowProgress(30, SR.GetResource("正在下载新数据..."), true);
                model.RefreshUserAllEvents(ApplicationFramework.CurrentUser.UserId);
                CurrentView.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                if (EventRefreshCompleted != null)
                {
                    EventRefreshCompleted(this, new EventArgs());
                }
            }).Run();
        }
        #endregion

        #region 事件

        /// <summary>
        /// 选择会议事件
        /// </summary>
        public event EventHandler<Framework.EventArgs.EventSelectedEventArgs> EventSelected;

        /// <summary>
        /// 刷新用户的所有会议完成事件
        /// </summary>
        public event EventHandler EventRefreshCompleted;
        #endregion
    }
}
