/*
 * Runs a manual sync for one event inside a suspender scope: first upload, then an optional
 * download. Only after a successful download does it rebuild the cached join sync status and send
 * a completion notice. One shared Default instance exists, and building it registers the instance
 * as the application's synchronizer. The view passed to each call is kept in a field until that
 * call ends, so progress from DoUpload and DoDownload reaches it, with the application-wide
 * reporter used when there is no view.
 */
using System;
using SignIn.ViewInterfaces;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework.EventArgs;
using SignIn.Framework;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.DataSynchronizer
{
    public class NewEventDataSynchronizer : IEventDataSynchronizer
    {
        private readonly IEventJoinModel _joinModel;
        private readonly IScanLogModel _scanLogModel;
        private readonly IJoinContactModel _contactModel;
        private readonly IPrintCardLogModel _pringLogModel;
        /// <summary>
        /// This is per-call state on the shared Default instance, so calls that overlap would see
        /// each other's view.
        /// </summary>
        private IViewBase _currentView;

        /// <summary>
        /// The constructor is private, so the only instance is Default.
        /// </summary>
        NewEventDataSynchronizer()
        {
            _joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            _contactModel = BusinessInterfaceVisitor.GetInterface<IJoinContactModel>();
            _pringLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
            Init();
        }

        /// <summary>
        /// A view takes priority over the global reporter, and if neither exists the progress is
        /// dropped.
        /// </summary>
        private void ShowProgress(int progress, string useState = "", bool showInWait = true)
        {
            if (_currentView != null)
            {
                _currentView.ShowProgress(progress, useState, showInWait);
            }
            else if (ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, useState, showInWait);
            }
        }




        public DataSyncResult SynchronizeEventData(Int64 eid, IViewBase view = null, bool download = true)
        {
            using (var diffDataSynchronizerSuspender = new EventDiffDataSynchronizerSuspender())
            {
                try
                {
                    // This first message goes out before _currentView is assigned, so it normally
                    // goes to the global reporter.
                    ShowProgress(0, SR.GetResource("正在上传数据..."), true);
                    _currentView = view;
                    DataSyncResult result = new DataSyncResult { StartTime = DateTime.Now };
                    result.FromOperation = SR.GetResource("手动");
                    result.UploadResult = DoUpload(eid);
                    // A failed upload skips the download. If no error was recorded, the partial
                    // result is returned with nothing thrown.
                    if (result.UploadResult.IsSuccessed)
                    {
                        if (download)
                        {
                            ShowProgress(0, SR.GetResource("正在下载数据..."), true);
                            result.DownloadResult = DoDownload(eid);
                            if (result.DownloadResult.IsSuccessed)
                            {
                                // The status is cleared and then rebuilt from the joins, scan logs
                                // and contacts that were just downloaded.
                                diffDataSynchronizerSuspender.ClearDataSyncStatus();
                                ShowProgress(0, SR.GetResource("正在刷新缓存..."), true);
                                diffDataSynchronizerSuspender.RefreshJoinDataSyncStatus(eid, result.DownloadResult.Joins, result.DownloadResult.ScanLogs,result.DownloadResult.JoinContacts);
                                ApplicationFramework.Notify("FullDataSynchronizeCompleted",
                                    new DataSynchronizeCompletedEventArgs(result));
                            }
                        }
                    }
                    else if (result.UploadResult.LastError != null)
                    {
                        throw result.UploadResult.LastError;
                    }
                    result.EndTime = DateTime.Now;
                    return result;
                }
                finally
                {
                    // Clearing the view stops later progress on Default from reaching a view that
                    // belongs to a finished call.
                    _currentView = null;
                }
            }
        }
        public DataSyncResult SynchronizeEventData(Int64 eid, bool download = true)
        {
            return SynchronizeEventData(eid, null, download);
        }


        #region 内部调用
        private DataResult DoUpload(long eid)
        {
            DataResult result = new DataResult();
            try
            {
                // LAN clients skip the upload and report success, so the sync goes straight to the
                // download.
                if (!ApplicationFramework.CurrentParameter.IsLanClient)
                {
                    EventDataUploader uploader = new EventDataUploader(eid);
                    // Uploader failures come back inside the result. An invalid event id throws
                    // from the constructor and is caught below.
                    return uploader.Upload(_currentView);
                }
                else
                {
                    result.IsSuccessed = true;
                }
            }
            catch (Exception ex)
            {
                result.LastError = ex;
                result.IsSuccessed = false;
            }
            return result;
        }


        /// <summary>
        /// There is no catch here, so download exceptions pass through the finally in
        /// SynchronizeEventData to the caller.
        /// </summary>
        private DataResult DoDownload(long eid)
        {
            var downloader = new EventDataDownloader(eid);
            return downloader.Download(_currentView);
        }

        #endregion

        #region 初始化方法和属性
        /// <summary>
        /// Static initialization runs the constructor, which calls Init and registers this instance
        /// globally.
        /// </summary>
        public static readonly NewEventDataSynchronizer Default = new NewEventDataSynchronizer();

        public bool Inited
        {
            get;
            private set;
        }

        /// <summary>
        /// The Inited guard makes repeat calls do nothing after the first registration.
        /// </summary>
        public void Init()
        {
            if (Inited)
            {
                return;
            }
            Inited = true;
            ApplicationFramework.EventDataSynchronizer = this;
        }

        #endregion
    }
}
