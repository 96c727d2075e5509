/*
 * Downloads all of an event's data of type T in pages on several worker threads while the calling
 * thread waits. Download resets the run state, enables a 100 ms timer and polls until the timer's
 * handler sets _isCompleted. The handler first fetches a one-item page only to learn the total and
 * derive the page count. On each tick it then starts a worker in every free thread slot. Each
 * worker claims the next unassigned page under Locker, fetches and saves it with up to three
 * attempts, and exits. The run ends when all pages complete, when a page uses up its attempts, or
 * when the handler throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Timers;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.DataSynchronizer.DataDownloaders
{
    public class MultithreadDataDownloader<T> : IMultithreadDataDownloader<T>
        where T : EntityObjectBase, new()
    {
        /// <summary>
        /// Attempts per page, including the first; a page whose attempts all fail fails the whole
        /// download.
        /// </summary>
        private const int MaxRetryCount = 3;
        /// <summary>
        /// Static in a generic class, so one lock is shared by all downloaders with the same T; it
        /// guards _downloadPagers and page claiming.
        /// </summary>
        private static readonly object Locker = new object();
        protected delegate int AddOrUpdateBatchMethod(IList<T> entities);

        protected delegate void SaveAllMethod(IList<T> entities);

        /// <summary>
        /// Maps a page index to its task; an entry is added when a worker claims the page, so the
        /// count equals the pages handed out.
        /// </summary>
        private readonly IDictionary<int, DownloadTask<T>> _downloadPagers;

        private readonly Thread[] _downloadThreads;
        private readonly System.Timers.Timer _dispatchThread;
        private bool _isCompleted;
        /// <summary>
        /// One-item probe page; only its Total is used, and a non-null value means this run's page
        /// count is known.
        /// </summary>
        private PagerDto<T> _firstSuccessPager;
        private int _maxPageCount;
        private int _nextPageIndex;
        private bool _clearOld;
        private Exception _dispatchException;

        public bool ClearOld
        {
            get { return _clearOld; }
            set { _clearOld = value; }
        }

        public ISupportRefreshByPageModelBase<T> RefreshDataModel { get; private set; }
        public event ProgressChangedEventHandler ProgressChanged;

        protected virtual void OnProgressChanged(ProgressChangedEventArgs args)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, args);
            }
        }

        public Type DataType
        {
            get { return typeof(T); }
        }

        public string DataTypeDescription { get; private set; }

        public long EventId { get; private set; }

        protected SaveAllMethod SaveAll { get; private set; }

        protected AddOrUpdateBatchMethod AddOrUpdateBatch { get; private set; }

        /// <summary>
        /// Downloads the event's data of type T page by page on MaxDownloadDataThreadCount worker
        /// threads; the pages are saved one at a time through a SqliteMulitithreadDataSaver, since
        /// Sqlite does not take concurrent writes.
        /// </summary>
        public MultithreadDataDownloader(long eid, ISupportRefreshByPageModelBase<T> refreshDataModel, string dataTypeDescription)
        {
            if (refreshDataModel == null)
            {
                throw new ArgumentNullException("refreshDataModel");
            }
            EventId = eid;
            RefreshDataModel = refreshDataModel;
            DataTypeDescription = dataTypeDescription;
            _downloadPagers = new Dictionary<int, DownloadTask<T>>();
            // At least one worker slot, even when the setting is zero or negative.
            _downloadThreads = new Thread[Math.Max(1, ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataThreadCount)];
            _dispatchThread = new System.Timers.Timer(100);
            _dispatchThread.Elapsed += _dispatchThread_Elapsed;
            var saver = new SqliteMulitithreadDataSaver<T>(refreshDataModel);
            SaveAll = saver.SaveAll;
            AddOrUpdateBatch = saver.AddOrUpdateBatch;
        }


        /// <summary>
        /// After the run ends, rethrows the dispatcher's exception first, else the first failed
        /// page's exception found. On success it joins every page's data in dictionary order,
        /// without the probe page. A total of 0 returns an empty list.
        /// </summary>
        public virtual IList Download()
        {
            // A second call during a run throws instead of resetting the shared state.
            if (_dispatchThread.Enabled)
            {
                throw new InvalidOperationException(SR.GetResource("当前正在执行下载操作！"));
            }
            _downloadPagers.Clear();
            _isCompleted = false;
            _firstSuccessPager = null;
            _nextPageIndex = 0;
            _dispatchException = null;
            _dispatchThread.Enabled = true;
            while (!_isCompleted)
            {
                Thread.Sleep(100);
            }
            // Reports 100 even for a failed run, before the exception is rethrown.
            OnProgressChanged(new ProgressChangedEventArgs(100, ""));

            if (_dispatchException != null)
            {
                throw _dispatchException;
            }
            if (_downloadPagers.Values.Any(t => t.LastException != null))
            {
                throw _downloadPagers.Values.FirstOrDefault(t => t.LastException != null).LastException;
            }
            var result = new List<T>();
            foreach (var pager in _downloadPagers)
            {
                if (pager.Value != null && pager.Value.Pager != null && pager.Value.Pager.Data != null)
                    result.AddRange(pager.Value.Pager.Data);
            }

            return result;
        }


        private void _dispatchThread_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Monitor.TryEnter(_dispatchThread))
            {
                var completedTasks = new List<DownloadTask<T>>();
                try
                {
                    if (_firstSuccessPager == null)
                    {
                        // A one-item request yields the total, and the page count is its ceiling
                        // over the page size: total 2500 with size 1000 gives 2 + 1 = 3 pages.
                        _firstSuccessPager = GetPager(Builtin.DefaultPageStartIndex, 1);
                        _maxPageCount = (int)_firstSuccessPager.Total / ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataPageSize +
                                        ((_firstSuccessPager.Total % ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataPageSize) > 0
                                             ? 1
                                             : 0);
                        // Clearing happens once, before any worker saves, so the new pages are not
                        // removed.
                        if (ClearOld)
                        {
                            RefreshDataModel.Clear();
                        }
                    }
                    bool dispatchComplete;
                    bool failed;

                    lock (Locker)
                    {
                        completedTasks.AddRange(_downloadPagers.Values.Where(t => t != null && t.IsCompleted));
                        // The return still runs the finally block, which disables the timer; with
                        // 0 pages this happens on the first tick.
                        if (completedTasks.Count >= _maxPageCount)
                        {
                            _isCompleted = true;
                            return;
                        }
                        failed = _downloadPagers.Values.Any(t => t.Failed);
                        // dispatchComplete means every page has already been claimed, so no new
                        // workers are needed.
                        dispatchComplete = (_maxPageCount > 0) && _downloadPagers.Count >= _maxPageCount;
                    }
                    if (failed)
                    {
                        // Waits for running workers to stop before finishing, so none is still
                        // saving when Download returns.
                        while (
                            _downloadThreads.Any(
                                t => t != null && (t.ThreadState != ThreadState.Stopped && t.ThreadState != ThreadState.Aborted)))
                        {
                            Thread.Sleep(100);
                        }
                        _isCompleted = true;
                        return;
                    }
                    if (!dispatchComplete)
                    {
                        // Each new worker claims one page, so at most as many pages as slots are
                        // in flight.
                        DoDispatch();
                    }
                }
                catch (Exception ex)
                {
                    // Setting _isCompleted ends Download's wait, and Download rethrows this on the
                    // caller's thread.
                    _dispatchException = ex;
                    _isCompleted = true;
                    throw;
                }
                finally
                {
                    if (_isCompleted)
                    {
                        _dispatchThread.Enabled = false;
                    }
                    if (_firstSuccessPager != null && _firstSuccessPager.Total > 0)
                    {
                        // Progress is the share of the total held by completed pages: 2000 of 2500
                        // gives 80.
                        var count = completedTasks.Sum(t => t.DataCount);
                        if (count > 0)
                        {
                            var progressValue = (count * 100) / _firstSuccessPager.Total;
                            OnProgressChanged(new ProgressChangedEventArgs((int)progressValue, string.Format(SR.GetResource("成功下载{0}条{1}数据..."), count, DataTypeDescription)));
                        }
                    }
                    Monitor.Exit(_dispatchThread);
                }
            }
        }

        private void DoDispatch()
        {
            for (int i = 0; i < _downloadThreads.Length; i++)
            {
                // Slots that are empty or whose thread has stopped get a new thread.
                if (_downloadThreads[i] == null || ((_downloadThreads[i].ThreadState & ThreadState.Stopped) != 0))
                {
                    _downloadThreads[i] = new Thread(DoDownload);
                    _downloadThreads[i].Start();
                }
            }
        }

        private void DoDownload()
        {
            DownloadTask<T> task;
            if (TryGetNewTask(out task))
            {
                // RetryCount rises before each attempt, so a page gets at most three; a failed
                // fetch or save repeats both.
                while (task.RetryCount < MaxRetryCount)
                {
                    task.RetryCount++;
                    try
                    {
                        task.Pager = GetPager(task.PageIndex, task.PageSize);
                        // Empty pages skip the save but still count as successful.
                        if (task.Pager != null && task.Pager.Data != null && task.Pager.Data.Count > 0)
                        {
                            DoSave(task.Pager.Data);
                        }
                        task.IsSuccessed = true;
                        // Clearing the earlier attempt's exception keeps Download from reporting
                        // it.
                        task.LastException = null;
                        task.IsCompleted = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        // After the last failed attempt the task keeps this exception, leaves
                        // IsCompleted false and reports Failed.
                        task.LastException = ex;
                    }
                }
            }
        }

        private void DoSave(IList<T> entities)
        {
            // With ClearOld the data was cleared on the first tick; otherwise each batch goes
            // through AddOrUpdateBatch.
            if (ClearOld)
            {
                SaveAll(entities);
            }
            else
            {
                AddOrUpdateBatch(entities);
            }
        }


        /// <summary>
        /// Takes the next index not yet in _downloadPagers and registers its task; with 3 pages,
        /// the fourth claim gets 4, returns false and the worker exits idle.
        /// </summary>
        private bool TryGetNewTask(out DownloadTask<T> task)
        {
            task = null;
            lock (Locker)
            {
                int pageIndex;
                do
                {
                    pageIndex = Interlocked.Increment(ref _nextPageIndex);
                } while (pageIndex <= _maxPageCount && _downloadPagers.ContainsKey(pageIndex));

                if (pageIndex <= _maxPageCount)
                {
                    task = new DownloadTask<T>()
                        {
                            PageIndex = pageIndex,
                            PageSize = ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataPageSize,
                            IsCompleted = false,
                        };
                    _downloadPagers.Add(pageIndex, task);
                    return true;
                }
            }
            return false;
        }

        protected PagerDto<T> GetPager(int pageIndex, int pageSize)
        {
            return RefreshDataModel.RefreshByPage(this.EventId, pageIndex, pageSize);
        }

        private class DownloadTask<TEntity>
            where TEntity : EntityObjectBase, new()
        {
            public int PageIndex { get; set; }

            public int PageSize { get; set; }

            public PagerDto<TEntity> Pager { get; set; }

            /// <summary>
            ///   获取当前任务是否已完成
            /// </summary>
            public bool IsCompleted { get; set; }

            /// <summary>
            ///   获取下载是否成功
            /// </summary>
            public bool IsSuccessed { get; set; }

            /// <summary>
            ///   重试下载次数
            /// </summary>
            public int RetryCount { get; set; }

            public Exception LastException { get; set; }

            /// <summary>
            ///   获取当前任务是否失败
            /// </summary>
            public bool Failed
            {
                // A task that is still retrying is neither completed nor failed.
                get { return RetryCount >= MaxRetryCount && !IsSuccessed; }
            }

            public int DataCount
            {
                get { return Pager == null || Pager.Data == null ? 0 : Pager.Data.Count; }
            }
        }
    }
}
