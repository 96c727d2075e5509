/*
 * Downloads an event's full data set in a fixed order. The constructor rejects a non-positive or
 * unknown event id, then registers four downloaders under ascending integer keys: event,
 * participants, scan logs and print card logs. Download runs them in key order and collects each
 * result into a DataResult keyed by data type. Progress goes to an optional view and to the global
 * progress reporter. The participant and scan-log downloaders are multithreaded, clear old local
 * data and forward their own progress events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer.DataDownloaders;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters.DataSynchronizer
{
    public class EventDataDownloader
    {
        private readonly CLEvent _currentEvent;
        private readonly IEventModel _eventModel;
        private IViewBase _currentView;
        private readonly IDictionary<int, IDataDownloader> _downloaders = new Dictionary<int, IDataDownloader>();

        public EventDataDownloader(long eid)
        {
            // Rejected before any lookup; an id that matches no stored event is rejected the same
            // way below.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }

            _eventModel = BusinessInterfaceVisitor.GetInterface<IEventModel>();
            _currentEvent = _eventModel.GetModelByBusinessId(eid);
            if (_currentEvent == null)
            {
                throw new InvalidEventException(eid);
            }

            InitDownloaders();
        }

        private void InitDownloaders()
        {
            _downloaders.Clear();
            // The keys fix the run order, since Download sorts by key. Inserting a downloader
            // earlier in this method makes it run earlier.
            var index = 0;


            _downloaders.Add(index++, new EventDownloader(_currentEvent.EventId));
            
			var joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            // ClearOld is set to true, and its ProgressChanged is wired to the shared handler.
            var joinDownloader = new MultithreadDataDownloader<CLEventUserJoin>(_currentEvent.EventId, joinModel, SR.GetResource("参会者")) { ClearOld = true };
            joinDownloader.ProgressChanged += JoinDownloader_ProgressChanged;
            _downloaders.Add(index++, joinDownloader);

            var scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            var scanLogDownloader = new MultithreadDataDownloader<CLScanLog>(_currentEvent.EventId, scanLogModel, SR.GetResource("签到记录")) { ClearOld = true };
            // Reuses the participant handler, so scan-log progress shows through the same path.
            scanLogDownloader.ProgressChanged += JoinDownloader_ProgressChanged;
            _downloaders.Add(index++, scanLogDownloader);

            _downloaders.Add(index++, new PrintCardLogDownloader(_currentEvent.EventId));
        }

        /// <summary>
        /// Passes the percentage on, with UserState as the status text (empty when UserState is
        /// null).
        /// </summary>
        private void JoinDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ShowProgress(e.ProgressPercentage, $"{e.UserState}");
        }

        /// <summary>
        /// 进度报告
        /// </summary>
        /// <param name="progress">进度控制值</param>
        /// <param name="useStatus">状态信息</param>
        protected virtual void ShowProgress(int progress, string useStatus = "正在下载数据...")
        {
            // The text goes through resource lookup even when the caller already translated and
            // formatted it, as Download does.
            useStatus = SR.GetResource(useStatus);
            _currentView?.ShowProgress(progress, useStatus, true);
            ApplicationFramework.ProgressReporter?.Invoke(progress, useStatus, true);
        }

        public DataResult Download(IViewBase view = null)
        {
            var result = new DataResult();
            try
            {
                // Kept in a field so ShowProgress, which is also called from downloader events,
                // can reach the view.
                _currentView = view;
                foreach (var item in _downloaders.OrderBy(t=>t.Key))
                {
					var downloader = item.Value;

                    // Each data type restarts at 0 and ends at 99, so overall progress rises and
                    // falls per downloader; 100 is shown only in the finally block.
                    ShowProgress(0, string.Format(SR.GetResource("开始下载{0}数据..."), downloader.DataTypeDescription));
                    IList datas = downloader.Download();
                    ShowProgress(99, string.Format(SR.GetResource("下载{0}数据完成..."), downloader.DataTypeDescription));

                    // The indexer overwrites, so a later downloader with the same DataType would
                    // replace an earlier result.
                    result.SuccessedDatas[downloader.DataType] = datas;
                }
                result.IsSuccessed = true;
            }
            catch (Exception)
            {
                // The flag is set, but the exception is rethrown, so the caller gets the exception
                // rather than this result.
                result.IsSuccessed = false;
                throw;

            }
            finally
            {
                // Runs on failure as well, so the display always ends at 100.
                ShowProgress(100);
            }
            return result;
        }
    }
}
