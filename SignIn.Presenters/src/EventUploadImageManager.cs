/*
 * Queues image files for upload and processes them on up to five worker threads. AddNewUploadTask
 * enqueues a task, skipping a file that is already waiting, and enables a 500 ms timer. On each
 * tick, if tasks are queued, DoDispatch starts DoUpload in every array slot that is empty or whose
 * thread has stopped. DoUpload takes one task, uploads it to the LAN server or the remote server,
 * and calls that task's success or failure handler. With SQLite, success handlers are routed
 * through a blocking queue instead of running on the upload thread, and both queues report
 * progress to ApplicationFramework.ProgressReporter.
 */
using SignIn.Common;
using SignIn.Common.BlockQueue;
using SignIn.Common.Enums;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Presenters.EventImageUploaders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;

namespace SignIn.Presenters
{
    /// <summary>
    /// 会议图片上传管理器
    /// </summary>
    public class EventUploadImageManager
    {
        /// <summary>
        /// Single shared instance; the constructor is private.
        /// </summary>
        public static readonly EventUploadImageManager Instance = new EventUploadImageManager();

        /// <summary>
        /// sqlite数据库成功任务阻塞队列
        /// </summary>
        private readonly BlockingQueue _sqliteSuccessTaskQueue = new BlockingQueue();

        private EventUploadImageManager()
        {
            // A System.Timers.Timer starts disabled, so no dispatching happens until the first
            // task is added.
            _uploadThread = new System.Timers.Timer();
            _uploadThread.Elapsed += _uploadThread_Elapsed;
            _uploadThread.Interval = 500;

            // Reports progress of the SQLite success-callback queue, which runs separately from
            // the uploads.
            _sqliteSuccessTaskQueue.ProgressChanged += _sqliteSuccessTaskQueue_ProgressChanged;
        }

        /// <summary>
        /// Counts every accepted task and is the denominator for the upload percentage;
        /// _failedCount counts uploads that threw.
        /// </summary>
        private int _allTasksCount = 0;
        private int _failedCount = 0;

        /// <summary>
        /// 添加新的上传任务
        /// </summary>
        /// <param name="sourceImg"></param>
        /// <param name="onSuccessed"></param>
        /// <param name="onFailed"></param>
        /// <param name="tag"></param>
        public void AddNewUploadTask(string sourceImg, UploadFileSuccessedHandler onSuccessed, UploadFileFailedHandler onFailed = null, object tag = null)
        {
            // A null or empty path is ignored without creating a task.
            if (!string.IsNullOrEmpty(sourceImg))
            {
                // Locks the same queue object as TryGetNewTask, so the duplicate check and the
                // enqueue cannot interleave with a worker's dequeue.
                lock (_taskQueue)
                {
                    // Duplicates are caught only while the earlier task is still queued; once a
                    // worker has dequeued it, the same path can be queued again.
                    UploadTask finded = _taskQueue.FirstOrDefault(t => t.SourceFile == sourceImg);
                    if (finded != null)
                    {
                        return;
                    }

                    UploadTask task = new UploadTask()
                    {
                        SourceFile = sourceImg,
                        SuccessedHandler = onSuccessed,
                        FailedHandler = onFailed,
                        Tag = tag
                    };

                    //统计计数
                    Interlocked.Increment(ref _allTasksCount);
                    //加入执行队列
                    _taskQueue.Enqueue(task);

                    //开启分发器
                    if (!_uploadThread.Enabled)
                    {
                        _uploadThread.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// One queued upload: the file, its callbacks and caller tag, plus the remote path filled
        /// in after upload.
        /// </summary>
        private class UploadTask
        {
            /// <summary>
            /// 容许的最大上传错误次数
            /// </summary>
            public const int MaxFailedCount = 3;

            /// <summary>
            /// 源文件
            /// </summary>
            public string SourceFile { get; set; }

            /// <summary>
            /// 任务处理成功后回调方法
            /// </summary>
            public UploadFileSuccessedHandler SuccessedHandler { get; set; }
            /// <summary>
            /// 任务执行失败后回调
            /// </summary>
            public UploadFileFailedHandler FailedHandler { get; set; }

            /// <summary>
            /// 标记
            /// </summary>
            public object Tag { get; set; }

            /// <summary>
            /// 失败次数
            /// </summary>
            public int FailedCount { get; set; }

            /// <summary>
            /// Set after a successful upload and passed to the success handler together with
            /// SourceFile and Tag.
            /// </summary>
            public string RemotePath { get; set; }
        }

        /// <summary>
        /// 任务队列
        /// </summary>
        private readonly Queue<UploadTask> _taskQueue = new Queue<UploadTask>();

        private const long MaxFileSize = 1048576;//1024KB

        /// <summary>
        /// 分发任务时间引擎
        /// </summary>
        readonly System.Timers.Timer _uploadThread;

        /// <summary>
        /// 开启分发处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _uploadThread_Elapsed(object sender, ElapsedEventArgs e)
        {
            // TryEnter does not wait: Elapsed can fire on a pool thread while an earlier tick is
            // still dispatching, and such an overlapping tick simply returns.
            if (Monitor.TryEnter(_uploadThread))
            {
                try
                {
                    if (_taskQueue.Any())
                    {
                        DoDispatch();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                finally
                {
                    Monitor.Exit(_uploadThread);
                }
            }
        }


        /// <summary>
        /// 用于存储最大上传线程数的线程数组
        /// </summary>
        private readonly Thread[] _uploadThreads = new Thread[5];

        /// <summary>
        /// 开启分发任务处理
        /// </summary>
        private void DoDispatch()
        {
            for (int i = 0; i < _uploadThreads.Length; i++)
            {
                // A slot is refilled only when it is empty or its thread has stopped, so at most
                // five DoUpload threads run at a time. Each thread handles at most one task, so 12
                // queued tasks need at least three dispatch rounds.
                if (_uploadThreads[i] == null || (_uploadThreads[i].ThreadState & ThreadState.Stopped) != 0)
                {
                    _uploadThreads[i] = new Thread(DoUpload);
                    _uploadThreads[i].Start();
                }
            }
        }

        /// <summary>
        /// 获取新的处理任务
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private bool TryGetNewTask(out UploadTask task)
        {
            task = null;
            // The same lock as AddNewUploadTask guards the check and the dequeue together.
            lock (_taskQueue)
            {
                if (_taskQueue.Any())
                {
                    task = _taskQueue.Dequeue();
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 执行上传图片工作
        /// </summary>
        private void DoUpload()
        {
            // Uploads only when online, in auto mode with extranet access, or as a LAN client;
            // otherwise the thread ends without dequeuing and the task waits for a later tick.
            if (ApplicationFramework.CurrentParameter.IsOnline || (ApplicationFramework.CurrentParameter.IsAuto && Framework.Monitors.NetworkStatusMonitor.DefaultMonitor.HasExtranet) || ApplicationFramework.CurrentParameter.IsLanClient)
            {
                UploadTask task;
                if (TryGetNewTask(out task))
                {
                    try
                    {
                        string remotePath;
                        // A LAN client with a current event uploads to the LAN server; any other
                        // case, including a LAN client with no current event, uses the remote
                        // uploader.
                        if (ApplicationFramework.CurrentParameter.IsLanClient && ApplicationFramework.CurrentEvent != null)
                        {
                            remotePath = UploadLocalFileToLanServer(ApplicationFramework.CurrentEvent.EventId,task.SourceFile);
                        }
                        else
                        {
                            remotePath = UploadLocalFileToRemote(task.SourceFile);
                        }
                        task.RemotePath = remotePath;
                        OnTaskSuccessed(task);
                    }
                    catch (Exception ex)
                    {
                        // A failed task is logged, counted and passed to its optional failure
                        // handler; it is not put back in the queue.
                        Logger.Error(ex);
                        Interlocked.Increment(ref _failedCount);
                        task.FailedHandler?.Invoke();
                    }
                    finally
                    {
                        // Progress is reported after every attempt, whether it succeeded or
                        // failed.
                        ShowUploadProgress();
                    }
                }
            }
        }


        /// <summary>
        /// 将本地文件上传至远程服务器
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <returns></returns>
        public static string UploadLocalFileToRemote(string sourceFile,string destDir="")
        {
            // The uploader is bound to the current event's id; destDir is passed through
            // unchanged, "" by default.
            RemoteImageUploader uploader = new RemoteImageUploader(ApplicationFramework.CurrentEvent.EventId);
            return uploader.Upload(sourceFile, destDir);
        }

        /// <summary>
        /// 将本地文件上传至局域网服务器
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        private static string UploadLocalFileToLanServer(long eid, string fullPath,string destDir="")
        {
            LanImageUploader uploader = new LanImageUploader(eid);
            return uploader.Upload(fullPath,destDir);
        }


        /// <summary>
        /// 任务执行完成
        /// </summary>
        private void OnTaskSuccessed(UploadTask task)
        {
            if (task != null && task.SuccessedHandler != null)
            {
                if (ApplicationFramework.CurrentParameter.SystemSetting.DataBaseType == DataBaseType.Sqlite)//如果是SQLITE数据库，回调方法进行数据库更新操作，这里转为队列处理，避免出现SQLITE读写错误异常
                {
                    // The handler call and the task are handed to the blocking queue, which runs
                    // them later; its ProgressChanged event reports how many remain.
                    _sqliteSuccessTaskQueue.AddNew(() =>
                    {
                        task.SuccessedHandler(task.SourceFile, task.RemotePath, task.Tag);

                    }, task);
                }
                else
                {
                    task.SuccessedHandler(task.SourceFile, task.RemotePath, task.Tag);
                }
            }
        }

        /// <summary>
        /// sqlite数据库成功任务回调通知完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _sqliteSuccessTaskQueue_ProgressChanged(object sender, BlockingQueue.ProgressChangedEventArgs e)
        {
            // Callback progress is shown only once the upload queue is empty, so it does not
            // overwrite upload progress. For example, AllCount 10 and WaittingCount 4 give 6
            // completed and 60 percent.
            if (_taskQueue.Count <= 0 && e.AllCount > 0)
            {
                int completedCount = e.AllCount - e.WaittingCount;
                ShowProgress((int)((double)completedCount / e.AllCount * 100), string.Format(SR.GetResource("更新头像链接完成[{0}]剩余[{1}]..."), completedCount, e.WaittingCount));
            }
        }

        /// <summary>
        /// 展示上传进度
        /// </summary>
        private void ShowUploadProgress()
        {
            // Tasks already taken by a worker count as completed here, because only tasks still
            // queued are subtracted.
            int waitCount = _taskQueue.Count;

            if (waitCount <= 0)
            {
                ShowProgress(100, "正在上传...");//上传最后一个图片
            }

            if (_allTasksCount > 0)
            {
                // With 8 accepted tasks and 3 still queued, 5 are completed: 5/8*100 = 62.5,
                // truncated to 62. A failure count is appended when _failedCount is above zero.
                int completedCount = _allTasksCount - waitCount;
                ShowProgress((int)((double)completedCount / _allTasksCount * 100), string.Format(SR.GetResource("头像上传完成[{0}]剩余[{1}]{2}..."), completedCount, waitCount, _failedCount > 0 ? ("失败" + _failedCount) : ""));
            }

        }

        private void ShowProgress(int progress, string useStatus = "正在上传...")
        {
            // Every status string is looked up through SR before reporting, and nothing is
            // reported when no ProgressReporter is set.
            useStatus = SR.GetResource(useStatus);
            if (ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, useStatus, false);
            }
        }
    }
}
