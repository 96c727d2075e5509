/*
 * Downloads guest photos and card images from the LAN service in the background through one shared
 * instance. DownloadJoinImages builds one DownloadTask per guest and queues it under a lock on the
 * queue. It then starts a 500 ms timer. Each timer tick takes at most one task off the queue and
 * runs DoDownloadWork on that tick's thread. That work creates the target folders, saves each
 * file, reports progress and raises a success notification. Design images skip the queue and
 * download straight away on the caller's thread.
 */
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;

namespace SignIn.Lan
{
    public class EventDownloadLanImageManager : IEventImageDownloader
    {
        /// <summary>
        /// Creating this instance, on first use of the class, runs the private constructor, which
        /// registers it as ApplicationFramework.EventImageDownloader.
        /// </summary>
        public static readonly EventDownloadLanImageManager Instance = new EventDownloadLanImageManager();
        private readonly Timer _downloadTimer;
        /// <summary>
        /// Shared by the callers of DownloadJoinImages and the timer thread, so every access is
        /// inside lock (_downloadTasks).
        /// </summary>
        private readonly Queue<DownloadTask> _downloadTasks = new Queue<DownloadTask>();

        private EventDownloadLanImageManager()
        {
            _downloadTimer = new Timer();
            _downloadTimer.Elapsed += _downloadTimer_Elapsed;
            _downloadTimer.Interval = 500;
            ApplicationFramework.EventImageDownloader = this;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on pool threads, so ticks can overlap. TryEnter on
        /// the timer object lets only one tick work at a time; an overlapping tick returns at once
        /// without waiting.
        /// </summary>
        private void _downloadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (System.Threading.Monitor.TryEnter(_downloadTimer))
            {
                try
                {
                    DownloadTask task = null;
                    // Only the dequeue is held under the lock. The slow download runs after it is
                    // released, so new tasks can still be queued meanwhile.
                    lock (_downloadTasks)
                    {
                        if (_downloadTasks.Any())
                        {
                            task = _downloadTasks.Dequeue();
                        }
                    }
                    if (task != null)
                    {
                        DoDownloadWork(task);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                finally
                {
                    System.Threading.Monitor.Exit(_downloadTimer);
                }
            }
        }

        private void DoDownloadWork(DownloadTask task)
        {
            // A task with no parameters is dropped silently, without any progress report or
            // notification.
            if (task == null || !task.Parameters.Any())
            {
                return;
            }

            ShowProgress(0, GetUseStatus(task));
            bool isError = false;
            foreach (DownloadParameter p in task.Parameters)
            {
                try
                {
                    string dir = Path.GetDirectoryName(p.LocalPath);
                    if (string.IsNullOrEmpty(dir))
                    {
                        throw new System.Exception(SR.GetResource("本地路径无效！"));
                    }

                    if (!Directory.Exists(dir))
                    {
                        _ = Directory.CreateDirectory(dir);
                    }
                    QDServiceHelper.DownloadAvatar(p.EventId, p.Url, p.LocalPath);
                }
                catch (Exception ex)
                {
                    isError = true;
                    Logger.Error(new Exception(string.Format(SR.GetResource("下载远程文件{0}到本地{1}失败！"), p.Url, p.LocalPath), ex));
                }
            }
            // Success notifications go out only when every parameter downloaded without an
            // exception. If either the photo or the card fails, listeners hear nothing for that
            // guest.
            if (!isError)
            {
                if (task.Join != null)
                {
                    ApplicationFramework.Notify("EventJoinImageDownloadSuccessed", new DownloadImageSuccessedEventArgs<CLEventUserJoin>(task.Join));
                }
                if (task.Spot != null)
                {
                    ApplicationFramework.Notify("SpotBackgroundImageDownloadSuccessed", new DownloadImageSuccessedEventArgs<CLSpot>(task.Spot));
                }
            }
            // Progress is reset to 100 with an empty status whether or not any download failed.
            ShowProgress(100, "");
        }

        private void ShowProgress(int progress, string useStatus)
        {
            ApplicationFramework.ProgressReporter?.Invoke(progress, useStatus, false);
        }

        private string GetUseStatus(DownloadTask task)
        {
            // The resource text holds one {0} placeholder. It is filled with a guest-name or
            // spot-title prefix. When task is null it is filled with an empty string.
            string text = SR.GetResource("正在下载{0}图片...");
            if (task != null)
            {
                if (task.Join != null)
                {
                    text = string.Format(text, string.Format(SR.GetResource("来宾:{0}的"), task.Join.RealName));
                }
                else if (task.Spot != null)
                {
                    text = string.Format(text, string.Format(SR.GetResource("签到点:{0}的"), task.Spot.Title));
                }

                return text;
            }
            return string.Format(text, "");
        }

        /// <summary>
        /// True only when the current event has a join category whose fields include one named
        /// EventUserJoinImage. Otherwise no guest images are queued at all.
        /// </summary>
        private bool IsEventNeedDownloadJoinImages()
        {
            return ApplicationFramework.CurrentEvent?.JoinCates != null
&& ApplicationFramework.CurrentEvent.JoinCates.Any(t => t.JoinFields != null && t.JoinFields.Any(f => f.FieldName == "EventUserJoinImage"));
        }

        public void DownloadJoinImages(IList<CLEventUserJoin> joins)
        {
            if (IsEventNeedDownloadJoinImages() && joins != null && joins.Any())
            {
                foreach (CLEventUserJoin join in joins)
                {
                    // A guest is considered only if it has a photo URL or a card image path. Each
                    // image is added as a parameter only when the guest reports that it needs
                    // downloading.
                    if (!string.IsNullOrEmpty(join.EventUserJoinImage) || !string.IsNullOrEmpty(join.CardImagePath))
                    {
                        DownloadTask task = new DownloadTask
                        {
                            Join = join
                        };
                        if (join.NeedDownloadPhoto())
                        {
                            task.Parameters.Add(new DownloadParameter
                            {
                                Url = join.EventUserJoinImage,
                                LocalPath = join.GetPhotoFullPath(),
                                EventId = join.EventId
                            });
                        }
                        if (join.NeedDownloadCard())
                        {
                            task.Parameters.Add(new DownloadParameter
                            {
                                Url = join.CardImagePath,
                                LocalPath = join.GetCardImageFullPath(),
                                EventId = join.EventId
                            });
                        }
                        if (task.Parameters.Any())
                        {
                            lock (_downloadTasks)
                            {
                                // Every task queued by this class has Join set, so matching on
                                // uuid is sound. A guest whose task is still waiting is not queued
                                // twice. Once that task has been dequeued, the same guest can be
                                // queued again.
                                if (_downloadTasks.Count(t => t.Join.uuid == join.uuid) <= 0)
                                {
                                    _downloadTasks.Enqueue(task);
                                }
                            }
                        }
                    }
                }
                // The timer is switched on after the loop, even when no task was queued this time.
                if (!_downloadTimer.Enabled)
                {
                    _downloadTimer.Enabled = true;
                }
            }
        }

        public void DownloadDesignImages(SignIn.Entity.ChestCardDesign.ChestCardDesign design, string image)
        {
            image.GetRemoteFromPart();

            // The local path comes from the event id and the image value. The download then runs
            // synchronously here, and any service exception reaches the caller.
            string localPath = ChestCardDesignExt.GetDesignImage(design.EventId, image);

            string dir = Path.GetDirectoryName(localPath);
            if (!string.IsNullOrEmpty(dir))
            {
                if (!Directory.Exists(dir))
                {
                    _ = Directory.CreateDirectory(dir);
                }
                QDServiceHelper.DownloadAvatar(design.EventId, image, localPath);
            }

            else
            {
                throw new System.Exception(SR.GetResource("无效的本地图片路径"));
            }
        }

        /// <summary>
        /// One queued unit of work for a guest or spot. It holds the files to fetch and the entity
        /// to report in the success notification.
        /// </summary>
        private class DownloadTask
        {
            public DownloadTask()
            {
                // Created in the constructor with a private setter, so Parameters is never null
                // and callers only add to it.
                Parameters = new List<DownloadParameter>();
            }

            public CLEventUserJoin Join { get; set; }
            public CLSpot Spot { get; set; }

            public IList<DownloadParameter> Parameters { get; private set; }
        }

        /// <summary>
        /// One file to download: the remote URL, the full local path it is saved to, and the event
        /// it belongs to.
        /// </summary>
        private class DownloadParameter
        {
            public string Url { get; set; }
            public string LocalPath { get; set; }
            public long EventId { get; set; }
        }
    }
}
