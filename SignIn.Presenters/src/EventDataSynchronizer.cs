/*
 * Uploads this client's new event data to the server and downloads fresh event data from it,
 * reporting each stage through the view's ShowProgress. Upload gathers new joins, scan logs and
 * contacts for the current event and sends them in a single SyncEventData call. It then records
 * the returned joins in the background synchronizer's sync status and queues their local image
 * files for upload. The background synchronizer is paused for the whole upload and restarted
 * afterwards, even when a step throws. Download can clear local joins first, refreshes the event,
 * reloads all scan logs on partial clients, and switches the current event last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Core;
using SignIn.Core.Interface;
using static SignIn.Core.ServiceVisitors.Visitors;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// Every progress report goes through the single view passed to the constructor, so that view
    /// must stay valid for the object's lifetime.
    /// </summary>
    public class EventDataSynchronizer
    {
        public IViewBase CurrentView { get; private set; }

        public EventDataSynchronizer(IViewBase view)
        {
            if (view == null) throw new ArgumentNullException("view");
            CurrentView = view;
        }

        public void Upload()
        {
            //首先查询出所有新的本地数据:1.参会者数据2.联系人数据3.签到记录数据(删除签到记录后缀中已上传Flag会直接清空，这时候上传不能按DataSyncInfo判断，要直接判断SignInLogs不为空)
            var eventDataSyncInfo = ApplicationFramework.BackgroundSynchronizer != null && ApplicationFramework.BackgroundSynchronizer.Running;
            try
            {
                if (eventDataSyncInfo)
                {
                    // Pausing the background download keeps its incremental refresh from running
                    // while local data is being pushed.
                    ApplicationFramework.BackgroundSynchronizer.Stop();
                }

                var joinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                var logInterface = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
                var contactInterface = BusinessInterfaceVisitor.GetInterface<IJoinContactModel>();
                CurrentView.ShowProgress(10, "正在查询需要上传的参会者数据...", true);
                var needUploadJoins = joinInterface.GetNeedUploadData(ApplicationFramework.CurrentEvent.EventId);
                CurrentView.ShowProgress(20, "正在查询需要上传的签到记录数据...", true);
                var needUploadLogs = logInterface.GetNeedUploadData(ApplicationFramework.CurrentEvent.EventId);
                CurrentView.ShowProgress(50, "正在查询需要上传的联系人数据...", true);
                var needUploadContacts = contactInterface.GetNeedUploadData(ApplicationFramework.CurrentEvent.EventId);
                //判断是否需要同步数据
                if (needUploadJoins.Any() || needUploadLogs.Any() || needUploadContacts.Any())
                {
                    CurrentView.ShowProgress(80, "正在同步新数据...", true);
                    //需要上传数据则通知Server进行数据同步
                    var syncUploadJoins = joinInterface.SyncEventData(ApplicationFramework.CurrentEvent.EventId, needUploadJoins, needUploadLogs, needUploadContacts);
                    //刷新下载进参会者的数据同步状态信息
                    if (eventDataSyncInfo && syncUploadJoins != null && syncUploadJoins.Any())
                    {
                        ApplicationFramework.BackgroundSynchronizer.RefreshJoinDataSyncStatus(ApplicationFramework.CurrentEvent.EventId, syncUploadJoins, null);
                    }
                    CurrentView.ShowProgress(95, "正在同步头像数据...", true);
                    //上传头像数据(头像一般首次报道后会生成，在后续业务操作中已修改则不重新上传)
                    UploadOrDownloadJoinImages(syncUploadJoins);
                }
                CurrentView.ShowProgress(100, "",true);
            }
            finally 
            {
                //继续后台自动下载签到要求
                if (eventDataSyncInfo)
                {
                    ApplicationFramework.BackgroundSynchronizer.Start();
                }
            }
            
        }

        /// <summary>
        /// Queues an upload for each join image that still names a local file. Values that start
        /// with "/Uploads/" (case-insensitive) are skipped, as are empty values and paths whose
        /// file does not exist on disk.
        /// </summary>
        void UploadOrDownloadJoinImages(IList<CLEventUserJoin> joins)
        {
            if (joins != null && joins.Any())
            {
                foreach (var join in joins)
                {
                    //开始上传头像
                    if (!string.IsNullOrEmpty(join.EventUserJoinImage) && !join.EventUserJoinImage.StartsWith("/Uploads/", StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(join.GetPhotoFullPath()))
                    {
                        // Each queued task gets its own presenter built with a null view, and its
                        // UpdateJoinImagePath method is handed to the upload manager as the
                        // delegate argument.
                        var presenter = new AddOrUpdateEventJoinPresenter(null);
                        EventUploadImageManager.Instance.AddNewUploadTask(join.GetPhotoFullPath(), presenter.UpdateJoinImagePath, null, join);
                    }
                    //开始上传证件照
                    if (!string.IsNullOrEmpty(join.CardImagePath) && !join.CardImagePath.StartsWith("/Uploads/", StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(join.GetCardImageFullPath()))
                    {
                        var presenter = new AddOrUpdateEventJoinPresenter(null);
                        EventUploadImageManager.Instance.AddNewUploadTask(join.GetCardImageFullPath(), presenter.UpdateCardImagePath, null, join);
                    }
                }
            }
        }

        /// <summary>
        /// When clearOld is true, local joins are wiped before the refresh. If the IEventModel
        /// interface cannot be resolved, nothing happens and no progress is shown.
        /// </summary>
        public void Download(bool clearOld = false)
        {
            //立即下载当前会议到本地
            var eventIf = BusinessInterfaceVisitor.GetInterface<IEventModel>();
            if (eventIf != null)
            {
                if (clearOld)
                {
                    //清空本地旧数据先
                    CurrentView.ShowProgress(30, "正在清除旧数据...", true);  
                    var joinIf = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                    joinIf.Clear();
                }
                CurrentView.ShowProgress(50, "正在下载参会者信息...", true);
                //最新的会议信息
                var evt = eventIf.RefrshEventInfo(ApplicationFramework.CurrentEvent.EventId, true);
                // Only partial clients replace their scan logs; other clients keep their local
                // logs untouched.
                if (ApplicationFramework.CurrentParameter.IsPartialClient)
                {
                    CurrentView.ShowProgress(80, "正在下载签到记录信息...", true);
                    //下载时删除本地旧的签到记录
                    var logIf = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
                    // Clearing before the full download keeps logs that no longer exist on the
                    // server from remaining locally.
                    logIf.Clear();
                    //下载会议所有签到记录
                    logIf.GetEventAllScanLogs(ApplicationFramework.CurrentEvent.EventId);
                }

                CurrentView.ShowProgress(90, "正在切换会议信息...", true);
                //会议参会者下载完毕再加载会议信息
                ApplicationFramework.ChangeCurrentEvent(evt);
                CurrentView.ShowProgress(100, "", true);
            }
        }
        

        
    }
}
