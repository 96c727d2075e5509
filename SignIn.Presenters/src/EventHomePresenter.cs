/*
 * Drives the event home screen. On opening, it stamps the event's last-active time and, three
 * seconds later through a WinForms timer, starts the join cache and the diff-data synchronizer.
 * RefreshEventData, ClearEventData and CheckNotHavePhotoJoinCount run their work through
 * WorkExecuter and report back in a Completed callback: the first two raise their public events,
 * and the last passes a count to the view. The public methods all read
 * ApplicationFramework.CurrentEvent, so they expect an event to be selected, and ClearEventData
 * ends by setting it to null.
 */
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using static SignIn.Framework.Builtin;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Core.Interface;
using System.Windows.Forms;
using SignIn.Common.Filters;
using System.Timers;
using SignIn.Framework.EventArgs;
using SignIn.Common.Enums;
using SignIn.Presenters.Monitors;
using SignIn.Presenters.LanServices;
using SignIn.Presenters.EventImageUploaders;
using SignIn.Presenters.FaceIdentify;
using SignIn.Common.BlockQueue;
using System.Threading;
using SignIn.Common;
using SignIn.Presenters.DataSynchronizer;
using Timer = System.Windows.Forms.Timer;
using SignIn.Framework.Monitors;

namespace SignIn.Presenters
{
    /// <summary>
    /// 会议首页PRESENTER
    /// </summary>
    public class EventHomePresenter : AbstractBrowsePresenter<CLEvent>
    {
        public EventHomePresenter(IEventHomeView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IEventModel>())
        {
        }

        protected override void DoInitView(params string[] args)
        {
            //数据加载
            base.DoInitView(args);

            long eid;
            // Only a positive numeric first argument continues: "42" runs the steps below, while
            // "0", "abc" or no arguments stop after the base load without reporting 100 percent.
            if (args != null && args.Length > 0 && !String.IsNullOrEmpty(args[0]) && long.TryParse(args[0], out eid) && eid > 0)
            {
                CurrentView.ShowProgress(80, SR.GetResource("正在刷新会议最后访问时间..."));

                IEventModel eventInterface = CurrentModel as IEventModel;
                eventInterface.RefreshEventLastActiveTime(eid, DateTime.Now);

                CurrentView.ShowProgress(90, SR.GetResource("正在启动缓存控制..."));

                //系统完全加载3秒后加载缓存数据
                Timer t = new Timer();
                // The handler disables the timer before doing anything, so the cache and the
                // synchronizer are started once rather than every three seconds.
                t.Tick += (sender, e) =>
                {
                    t.Enabled = false;

                    // The current event may have been cleared during the delay, and in that case
                    // nothing is started.
                    if (ApplicationFramework.CurrentEvent != null)
                    {
                        //join缓存
                        EventJoinInterface.StartCache(ApplicationFramework.CurrentEvent.EventId);

                        //数据同步定时器
                        EventDiffDataSynchronizer.Default.Start();
                    }
                };
                t.Interval = 3000;
                t.Enabled = true;

                ShowProgress(100);
            }
        }

        /// <summary>
        /// Resolved on every access, like the other model lookups in this presenter.
        /// </summary>
        protected IEventJoinModel EventJoinInterface
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            }
        }

        /// <summary>
        /// 刷新会议数据（本地数据库缓存数据）完成
        /// </summary>
        public event EventHandler OnRefreshEventSignInDataCompleted;
        /// <summary>
        /// 清除会议数据完成
        /// </summary>
        public event EventHandler OnClearEventDataCompleted;
        /// <summary>
        /// 更新最新的会议数据（云端数据库）完成
        /// </summary>
        public event EventHandler OnRefreshEventCompleted;

        /// <summary>
        /// 刷新会议数据
        /// </summary>
        public void RefreshEventData()
        {
            WorkExecuter.Process(() =>
            {
                // The refreshed event object is built first and only becomes current at the end of
                // the work.
                CLEvent updatedEvent = (CurrentModel as IEventModel).RefrshEventInfo(ApplicationFramework.CurrentEvent.EventId, false);

                // Per-user table configuration is fetched only for a signed-in user with a
                // positive id; otherwise ViewConfig keeps what the refresh returned.
                if (ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.UserId > 0)
                {
                    ShowProgress(10, SR.GetResource("正在下载自定义表格信息..."));
                    IEventJoinListTableColumnsModel viewConfigInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinListTableColumnsModel>();
                    updatedEvent.ViewConfig = viewConfigInterface.RefreshUserEventConfigInfo(updatedEvent.EventId, ApplicationFramework.CurrentUser.UserId);
                    ShowProgress(100);
                }

                // The swap happens inside the work, so handlers of OnRefreshEventCompleted already
                // see the new current event.
                ApplicationFramework.ChangeCurrentEvent(updatedEvent);

            }).Completed(() =>
            {
                if (OnRefreshEventCompleted != null)
                {
                    OnRefreshEventCompleted(this, new EventArgs());
                }
            }, true).Run();
        }

        /// <summary>
        /// 清除本地数据库会议数据
        /// </summary>
        public void ClearEventData()
        {
            WorkExecuter.Process(() =>
            {
                //首先确保为离线方式（不联网状态），否则由于在线状态每个5秒会有
                //一个IO写操作（更新设备上次活动时间），可能导致数据清理时由于IO写操作不成功
                OnlineDeviceStatusMonitor.Instance.EnsureClientsIsOffline();

                //同步本地数据至云端
                ShowProgress(10, SR.GetResource("正在上传数据..."));
                // The id is captured up front because the current event is set to null at the end
                // of this work.
                long eid = ApplicationFramework.CurrentEvent.EventId;
                // Local data is uploaded before any database rows are deleted, so local changes
                // are sent before the cleaner removes them.
                NewEventDataSynchronizer.Default.SynchronizeEventData(eid, CurrentView, false);

                //////清除会议差异化数据
                EventDiffDataSynchronizer.Default.Clear();

                //清除数据库会议相关全部数据
                ShowProgress(50, SR.GetResource("正在清除会议数据..."));
                EventDataCleaner cleaner = new EventDataCleaner();
                cleaner.ClearEventData(eid);

                //移除客户端注册IP
                LanClientManager.Instance.ClearClientCount();

                //清除当前会议指向
                ApplicationFramework.ChangeCurrentEvent(null);

                // Progress reaches 100 only after the current event has been cleared.
                ShowProgress(100);

            }).Completed(() =>
            {
                if (OnClearEventDataCompleted != null)
                {
                    OnClearEventDataCompleted(this, new EventArgs());
                }
            }, true).Run();
        }

        /// <summary>
        /// 获取会议绑定的微站点信息
        /// </summary>
        /// <returns></returns>
        public List<MicroStationInfo> GetEventBoundMicroStationInfo()
        {
            // A null result or null Data yields an empty list, so callers never receive null.
            PagerDto<MicroStationInfo> dto = (CurrentModel as IEventModel).GetEventBoundMicroStationInfos(ApplicationFramework.CurrentEvent.EventId);
            if (dto == null || dto.Data == null)
            {
                return new List<MicroStationInfo>();
            }
            else
            {
                return dto.Data.ToList();
            }
        }

        /// <summary>
        /// 获取没有头像的人数
        /// </summary>
        /// <returns></returns>
        private long GetNotHavePhotoJoinsCount()
        {
            long eid = ApplicationFramework.CurrentEvent.EventId;
            // Counts joins matching both conditions: this event's id and an EventUserJoinImage
            // value of "".
            List<FilterCondition> filters = new List<FilterCondition>()
            {
                FilterCondition.CreateFilterCondition("EventId", eid),
                FilterCondition.CreateFilterCondition("EventUserJoinImage","")
            };

            return EventJoinInterface.GetListCountByFilters(filters);
        }

        /// <summary>
        /// 检查没有有头像的来宾数量
        /// </summary>
        public void CheckNotHavePhotoJoinCount()
        {
            // Written inside the work and read in the Completed callback through the shared
            // closure.
            long count = 0;
            IEventHomeView ucView = CurrentView as IEventHomeView;
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在查询需要审核的来宾信息..."));
                long eid = ApplicationFramework.CurrentEvent.EventId;

                //查找需要上传头像库但是还未上传的来宾信息
                var needUploadJoins = EventJoinInterface.GetNeedUploadToFaceStoreJoins(eid, true);
                if (needUploadJoins.Any())
                {
                    // A fresh id ties the status-bar entry created by the notification to the
                    // progress reported by the face verification that uses the same id.
                    string backgroundTaskAttchBarId = Guid.NewGuid().ToString();
                    ApplicationFramework.Notify("AttchBackgroundTask2StatusBar", new AttchBackgroundTask2StatusBarEventArgs(backgroundTaskAttchBarId, needUploadJoins.Count));

                    // Verification is started before the photo-less count is taken, and the count
                    // is only passed to the view in the Completed callback.
                    JoinFaceVerification.Default.VerifyJoinsFace(needUploadJoins.ToList(), backgroundTaskAttchBarId);
                }

                ShowProgress(0, SR.GetResource("正在检测无头像来宾信息..."));
                count = GetNotHavePhotoJoinsCount();
                ShowProgress(100);
            }).Completed(() =>
            {
                ucView.ShowNotHavePhotoJoinCountWarn(count);
            }, true).Run();
        }
    }
}
