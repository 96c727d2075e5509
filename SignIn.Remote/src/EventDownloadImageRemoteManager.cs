/*
 * Downloads participant photos, card images, signature images and chest card design images from
 * remote URLs into local files. Creating the singleton builds the queue worker and registers it as
 * the framework's event image downloader. Join downloads are wrapped in DownloadTask objects and
 * queued. DoDownloadWork then handles each task on the worker: it fetches every missing file,
 * updates the shared counters with Interlocked, raises a success notification and reports overall
 * progress. Design images are instead downloaded synchronously on the caller's thread, and their
 * errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;


namespace SignIn.Remote
{
    public class EventDownloadImageRemoteManager : IEventImageDownloader
    {
        /// <summary>
        /// The constructor is private, so this field is the only instance, and initializing it also
        /// sets ApplicationFramework.EventImageDownloader.
        /// </summary>
        public static readonly EventDownloadImageRemoteManager Instance = new EventDownloadImageRemoteManager();

        private readonly QueueAsyncWorker _queueAsyncWorker;

        /// <summary>
        /// Counters shared by all worker threads and both join download methods; they are never
        /// reset, so progress accumulates over every call for the life of the process.
        /// </summary>
        private int _allJoinTaskCount;
        private int _successedJoinTaskCount;
        private int _failedJoinTaskCount;

        private EventDownloadImageRemoteManager()
        {
            _queueAsyncWorker = new QueueAsyncWorker(5);

            ApplicationFramework.EventImageDownloader = this;
        }

        /// <summary>
        /// Runs once per queued task; a null, non-DownloadTask or parameterless argument does
        /// nothing, not even a progress report. One WebClient serves all files of the task in
        /// order.
        /// </summary>
        private void DoDownloadWork(object obj)
        {
            var downloadTask = obj as DownloadTask;
            if (downloadTask != null && downloadTask.Parameters.Any())
            {
                var isfailed = false;

                using (var webClient = new WebClient())
                {
                    foreach (var parmeters in downloadTask.Parameters)
                    {
                        try
                        {
                            // A file that already exists is skipped without error, so a re-queued
                            // join whose files are present still counts as a success and is
                            // notified again.
                            if (!File.Exists(parmeters.LocalPath))
                            {
                                //创建本地目录                               
                                var localFullPath = Path.GetDirectoryName(parmeters.LocalPath);
                                // GetDirectoryName yields null or empty for a path with no
                                // directory part; that case throws, is caught below and marks the
                                // task failed.
                                if (!string.IsNullOrEmpty(localFullPath))
                                {
                                    if (!Directory.Exists(localFullPath))
                                    {
                                        Directory.CreateDirectory(localFullPath);
                                    }
                                    webClient.DownloadFile(parmeters.Url, parmeters.LocalPath);
                                }
                                else
                                {
                                    throw new Exception(SR.GetResource("本地路径无效！"));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // One failed file does not stop the remaining files of the task, but
                            // the whole task then counts as failed and sends no notification.
                            isfailed = true;

                            Logger.Error(new Exception(string.Format(SR.GetResource("下载远程文件{0}到本地{1}失败！"), parmeters.Url, parmeters.LocalPath), ex));
                        }
                    }
                }


                // Exactly one counter is incremented per processed task, matching the single
                // increment of _allJoinTaskCount made when it was queued.
                if (isfailed)
                {
                    Interlocked.Increment(ref _failedJoinTaskCount);
                }
                else
                {
                    Interlocked.Increment(ref _successedJoinTaskCount);

                    if (downloadTask.Join != null)
                    {
                        //通知照片下载完成
                        // ReSharper disable once RedundantTypeArgumentsOfMethod
                        ApplicationFramework.Notify<DownloadImageSuccessedEventArgs<CLEventUserJoin>>("EventJoinImageDownloadSuccessed",
                            new DownloadImageSuccessedEventArgs<CLEventUserJoin>(downloadTask.Join));
                    }

                    if (downloadTask.Spot != null)
                    {
                        //通知背景图片下载完成
                        // ReSharper disable once RedundantTypeArgumentsOfMethod
                        ApplicationFramework.Notify<DownloadImageSuccessedEventArgs<CLSpot>>("SpotBackgroundImageDownloadSuccessed",
                            new DownloadImageSuccessedEventArgs<CLSpot>(downloadTask.Spot));
                    }
                }

                // Example: 2 successes and 1 failure out of 4 queued tasks gives 3 * 100 / 4 = 75.
                // The counters are read without locking, so other workers may have changed them in
                // between.
                var progress = (_failedJoinTaskCount + _successedJoinTaskCount) * 100.0f / _allJoinTaskCount;
                ShowProgress((int)progress, string.Format(SR.GetResource("头像下载[{0}/{1}] 失败[{2}]"), _successedJoinTaskCount, _allJoinTaskCount, _failedJoinTaskCount));
            }
        }

        private void ShowProgress(int progress, string useStatus)
        {
            if (ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, useStatus, false);
            }
        }

        /// <summary>
        /// True only when a current event exists and some join category has a field named
        /// "EventUserJoinImage"; the categories are the authorized ones when an authorizer is set,
        /// otherwise all of the event's.
        /// </summary>
        private bool IsEventNeedDownloadJoinImages()
        {
            if (ApplicationFramework.CurrentEvent == null)
            {
                return false;
            }

            return (ApplicationFramework.UserEventDataAuthorzier != null ?ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedJoinCates():ApplicationFramework.CurrentEvent.JoinCates.ToList()).Any(t => t.JoinFields != null && t.JoinFields.Any(f => f.FieldName == "EventUserJoinImage"));
        }

        /// <summary>
        ///  下载签到照片
        /// </summary>
        /// <param name="joins"></param>
        public void DownloadJoinImages(IList<CLEventUserJoin> joins)
        {                      
            // This check comes before the null check, so when the event has no image field nothing
            // is queued, whatever joins contains.
            if (IsEventNeedDownloadJoinImages())
            {
                if (joins == null || !joins.Any()) return;

                foreach (var join in joins)
                {
                    if (join.IsDeleted) continue;

                    // Joins with neither a photo path nor a card path are skipped before any task
                    // is built.
                    if (string.IsNullOrEmpty(join.EventUserJoinImage) && string.IsNullOrEmpty(join.CardImagePath))
                        continue;

                    var task = new DownloadTask { Join = join };

                    // Each image becomes its own parameter only when the join's check accepts it,
                    // so a task carries zero, one or two files.
                    if (join.NeedDownloadPhoto())
                    {
                        task.Parameters.Add(new DownloadParameter
                        {
                            Url = join.EventUserJoinImage.GetRemoteFromPart(),
                            LocalPath = join.GetPhotoFullPath(),
                            EventId = join.EventId
                        });
                    }

                    if (join.NeedDownloadCard())
                    {
                        task.Parameters.Add(new DownloadParameter
                        {
                            Url = join.CardImagePath.GetRemoteFromPart(),
                            LocalPath = join.GetCardImageFullPath(),
                            EventId = join.EventId
                        });
                    }

                    // Only tasks with files are counted and queued; a join whose images all need
                    // no download adds nothing to the progress total.
                    if (task.Parameters.Any())
                    {
                        Interlocked.Increment(ref _allJoinTaskCount);

                        _queueAsyncWorker.Add(new QueueTask
                                {
                                    CurrentTask = DoDownloadWork,
                                    Param = task
                                });
                    }
                }
            }
        }

        /// <summary>
        /// 下载胸牌设计图片（制卡设置里的图片）
        /// </summary>
        /// <param name="design"></param>
        public void DownloadDesignImages(ChestCardDesign design, string image)
        {
            // Unlike the join methods this downloads immediately, with no existence check, and any
            // WebClient exception propagates to the caller.
            string url = image.GetRemoteFromPart();
            string targetFile = ChestCardDesignExt.GetDesignImage(design.EventId, image);

            string dir = Path.GetDirectoryName(targetFile);

            if (!string.IsNullOrEmpty(dir))
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (WebClient webClient = new WebClient())
                {
                    // DownloadFile writes over an existing target file, so each call refreshes the
                    // local copy.
                    webClient.DownloadFile(new Uri(url), targetFile);
                }

                //通知下载成功
                ApplicationFramework.Notify<DownloadImageSuccessedEventArgs<ChestCardDesign>>(
                    "ChestCardDesignLayerImageDownloadSuccessed", new DownloadImageSuccessedEventArgs<ChestCardDesign>(design) { RemoteFileName = image });

            }
            else
            {
                throw new Exception(SR.GetResource("无效的本地图片路径"));
            }
        }

        /// <summary>
        ///  下载签到签字照片
        /// </summary>
        /// <param name="joins"></param>
        public void StartDownLoadJoinSignImages(IList<CLEventUserJoin> joins)
        {
            // This does not call IsEventNeedDownloadJoinImages, so signature images are fetched
            // regardless of the event's join fields.
            if (joins == null || !joins.Any()) return;

            foreach (var join in joins)
            {
                if (join.IsDeleted)
                    continue;
                if (string.IsNullOrEmpty(join.SignImagePath))
                    continue;

                var task = new DownloadTask { Join = join };

                if (join.NeedDownloadSignImage())
                {
                    task.Parameters.Add(new DownloadParameter
                    {
                        Url = join.SignImagePath.GetRemoteFromPart(),
                        LocalPath = join.GetSignImageFullPath(),
                        EventId = join.EventId
                    });
                }

                if (task.Parameters.Any())
                {
                    // The total grows only for tasks with files.
                    Interlocked.Increment(ref _allJoinTaskCount);
                }

                // The task is queued even with no parameters; DoDownloadWork returns at once for
                // it, so it touches neither counter nor progress.
                _queueAsyncWorker.Add(new QueueTask
                {
                    CurrentTask = DoDownloadWork,
                    Param = task
                });
            }
        }

        /// <summary>
        /// Groups one owner with its files; whichever of Join or Spot is non-null decides which
        /// notification fires after success.
        /// </summary>
        private class DownloadTask
        {
            public DownloadTask()
            {
                // Parameters is created here and its setter is private, so it is never null.
                Parameters = new List<DownloadParameter>();
            }

            public CLEventUserJoin Join { get; set; }

            public CLSpot Spot { get; set; }

            public IList<DownloadParameter> Parameters { get; private set; }
        }

        /// <summary>
        /// One remote file and the local path it is saved to; EventId is recorded alongside but not
        /// read by DoDownloadWork.
        /// </summary>
        private class DownloadParameter
        {
            public string Url { get; set; }
            public string LocalPath { get; set; }
            public long EventId { get; set; }
        }
    }
}
