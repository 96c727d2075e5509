/*
 * Turns chest card designs into cover images on one background thread and remembers each result by
 * event and design id. Callers queue work through GenerateCoverImage on the shared
 * DefaultGenerator, which answers straight away from the cache or enqueues the design and starts
 * the BackgroundWorker. The worker polls the queue, downloads any missing background and custom
 * layer images, renders the cover and caches it. Progress, success and failure travel back through
 * ReportProgress, where ProgressChanged sorts them into the Generating, GenerateSuccessed and
 * GenerateFailed events. The queue object doubles as the lock for both the queue and the image
 * cache.
 */
using SignIn.Common;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace SignIn.Framework
{
    /// <summary>
    /// 内置卡片证件设计Cover生成器
    /// </summary>
    public class ChestCardCoverGenerator
    {
        #region 构造函数
        /// <summary>
        /// The private constructor keeps DefaultGenerator the only instance, so all callers share
        /// one queue, one cache and one worker; both handlers are hooked once here.
        /// </summary>
        private ChestCardCoverGenerator()
        {
            _worker.DoWork += _worker_DoWork;
            _worker.ProgressChanged += _worker_ProgressChanged;
        }
        #endregion

        #region 内置字段

        /// <summary>
        /// 开始生成进度
        /// </summary>
        private const int StartGenerateProgress = 0;

        /// <summary>
        /// 生成完成进度
        /// </summary>
        private const int GenerateComplateProgress = 100;

        /// <summary>
        /// WorkerReportsProgress must stay true because every result, failures included, reaches
        /// callers through ReportProgress, which throws InvalidOperationException when it is false.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker()
        {
            WorkerReportsProgress = true,
            WorkerSupportsCancellation = true
        };

        /// <summary>
        /// Pending designs in arrival order; this queue instance is also the lock object guarding
        /// _cachedImages.
        /// </summary>
        private readonly Queue<ChestCardDesign> _queue = new Queue<ChestCardDesign>();
        /// <summary>
        /// Finished covers keyed by GetCacheKey; an entry stays until RemoveDesignCoverImage drops
        /// it or a later generation for the same key overwrites it, and the stored Image is the
        /// same instance handed to success handlers.
        /// </summary>
        private readonly IDictionary<string, Image> _cachedImages = new Dictionary<string, Image>();

        /// <summary>
        /// 用于下载图片的WebClient
        /// </summary>
        private readonly WebClient _downloadWebClient = new WebClient();
        #endregion

        #region 内置方法
        /// <summary>
        /// Runs on the worker thread, taking at most one design per pass and sleeping 100 ms in
        /// finally so an empty queue is polled instead of spun on; the loop continues while
        /// e.Cancel stays false.
        /// </summary>
        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!e.Cancel)
            {
                // Reset on each pass so a failure report names only this pass's design, or null if
                // none was taken.
                ChestCardDesign design = null;
                try
                {
                    // Dequeue happens under the same lock GenerateCoverImage uses to enqueue and
                    // check for duplicates, since Queue<T> can't be shared across threads without
                    // it.
                    lock (_queue)
                    {
                        if (_queue.Any())
                        {
                            design = _queue.Dequeue();
                        }
                    }
                    //生成封面图
                    if (design != null) DoGenerate(design);
                }
                catch (Exception ex)
                {
                    // Failures are reported at percentage 0 with failed args;
                    // _worker_ProgressChanged checks for failed args before looking at the
                    // percentage, so they aren't handled as progress.
                    _worker.ReportProgress(StartGenerateProgress, new GenerateCoverImageFailedEventArgs(design, ex.Message));
                    // The error is logged and the loop goes on, so one failing design doesn't stop
                    // the ones queued behind it.
                    Logger.Error(ex);
                }
                finally
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// For example, EventId 12 and DesignId 5 give the key "12_5".
        /// </summary>
        private string GetCacheKey(ChestCardDesign design)
        {
            //加上EventId,避免两个设计的EventId和DesignId相同的情况，共用了封面
            return string.Format("{0}_{1}", design.EventId, design.DesignId);
        }

        /// <summary>
        /// 执行生成logo和Cover图
        /// </summary>
        /// <param name="design"></param>
        /// <exception cref="Exception"></exception>
        private void DoGenerate(ChestCardDesign design)
        {
            // The real percentage travels inside the event args while ReportProgress's own
            // argument stays 0, which routes the report to Generating; 100 is passed only for
            // success.
            _worker.ReportProgress(StartGenerateProgress, new GeneratingCoverImageEventArgs(design, StartGenerateProgress));

            //下载背景图
            this.DownloadBackgroundImage(design);
            //下载自定义图
            this.DownloadCustomeImage(design);

            //生成封面图
            Image coverImage = design.GetDesignCoverImage(true);
            // The cache is written under the queue lock, the same lock GenerateCoverImage reads it
            // under.
            lock (_queue)
            {
                // The cache is written before the success report, so a GenerateCoverImage call
                // arriving after this point finds the image and answers at once; an older entry
                // for the same key is replaced.
                _cachedImages[GetCacheKey(design)] = coverImage;
            }
            // Success goes through ReportProgress, so handlers run on the synchronization context
            // the worker captured at RunWorkerAsync, typically the UI thread when started from
            // there.
            _worker.ReportProgress(GenerateComplateProgress, new GenerateCoverImageSuccessedEventArgs(design, coverImage));
        }

        /// <summary>
        /// 下载背景图
        /// </summary>
        /// <param name="design"></param>
        /// <exception cref="Exception"></exception>
        private void DownloadBackgroundImage(ChestCardDesign design)
        {
            //如果背景图不存在，则先下载背景图
            if (design.IsNeedDownloadCoverBackgroundImage())
            {
                // The background download step counts as 10 in the event args; the status text
                // goes in UseState.
                _worker.ReportProgress(StartGenerateProgress, new GeneratingCoverImageEventArgs(design, 10, SR.GetResource("正在下载背景图...")));

                // The front background's local path decides the directory that is created and
                // checked.
                string backgroundImagePath = design.GetDesignCoverBackgroundImagePath();
                string bkImageDirectory = Path.GetDirectoryName(backgroundImagePath);
                // An empty directory part (a bare file name, or null) falls to the exception at
                // the end, which DoWork turns into a failed event.
                if (!string.IsNullOrEmpty(bkImageDirectory))
                {
                    if (!Directory.Exists(bkImageDirectory))
                    {
                        Directory.CreateDirectory(bkImageDirectory);
                    }
                    // When a shared EventImageDownloader is set it handles the front and side
                    // images and no notification is sent from here; otherwise this class downloads
                    // them with its own WebClient and notifies per file.
                    if (ApplicationFramework.EventImageDownloader != null)
                    {
                        ApplicationFramework.EventImageDownloader.DownloadDesignImages(design, design.FrontStyle.LocalBackgroundImagePath);
                        //侧标
                        if (design.SideStyle != null && !string.IsNullOrWhiteSpace(design.SideStyle.LocalBackgroundImagePath))
                        {
                            ApplicationFramework.EventImageDownloader.DownloadDesignImages(design, design.SideStyle.LocalBackgroundImagePath);
                        }
                    }
                    else
                    {
                        //正标
                        string backgroundRemote = design.FrontStyle.LocalBackgroundImagePath.GetRemoteFromPart();
                        // DownloadFile blocks the worker thread; a network or write error, or a
                        // remote string new Uri can't parse as absolute, throws and ends this
                        // design in a failed event.
                        this._downloadWebClient.DownloadFile(new Uri(backgroundRemote), backgroundImagePath);

                        // Sent only after DownloadFile returned without throwing, with the stored
                        // part path, not the full URI, as RemoteFileName.
                        ApplicationFramework.Notify("ChestCardDesignLayerImageDownloadSuccessed",
                            new DownloadImageSuccessedEventArgs<ChestCardDesign>(design)
                            {
                                RemoteFileName = design.FrontStyle.LocalBackgroundImagePath
                            });

                        //侧标
                        if (design.SideStyle != null && !string.IsNullOrWhiteSpace(design.SideStyle.LocalBackgroundImagePath))
                        {
                            string sideBackgroundRemote = design.SideStyle.LocalBackgroundImagePath.GetRemoteFromPart();
                            string sideCanvasCoverBackgourndImagePath = design.SideStyle.GetCanvasCoverBackgourndImagePath();
                            // The side image is saved to the side style's canvas cover path rather
                            // than to backgroundImagePath.
                            this._downloadWebClient.DownloadFile(new Uri(sideBackgroundRemote), sideCanvasCoverBackgourndImagePath);

                            ApplicationFramework.Notify("ChestCardDesignLayerImageDownloadSuccessed",
                                new DownloadImageSuccessedEventArgs<ChestCardDesign>(design)
                                {
                                    RemoteFileName = design.SideStyle.LocalBackgroundImagePath
                                });
                        }
                    }
                }
                else throw new Exception(SR.GetResource("无效的本地背景图片路径"));
            }
        }

        /// <summary>
        /// 下载自定义图
        /// </summary>
        /// <param name="design"></param>
        private void DownloadCustomeImage(ChestCardDesign design)
        {
            //自定义图层图片保存到临时目录
            IList<ChestCardLayer> downloadLayers = design.GetDesignNeedDownloadImageLayers();
            if (downloadLayers.Any())
            {
                for (int i = 0; i < downloadLayers.Count; i++)
                {
                    // With 4 layers, i=0 gives 0.25 * 70 = 17.5, reported as 20 + 17 = 37, and i=3
                    // gives 70, reported as 90; progress climbs from 20 to 90 across the layers
                    // and leaves 100 for the success report.
                    float layerProgress = ((i + 1) / ((float)downloadLayers.Count)) * 70;
                    _worker.ReportProgress(StartGenerateProgress, new GeneratingCoverImageEventArgs(design, 20 + (int)layerProgress, SR.GetResource("正在下载自定义图片...")));

                    ChestCardLayer customeImageLayer = downloadLayers[i];
                    //计算本地自定义图需要加载的远程地址
                    string customeImageLayerRemote = customeImageLayer.ImagePath.GetRemoteFromPart();

                    //本地下载到的临时目录
                    string customeImageLayerLocal = design.EventId.GetDesignImage(customeImageLayer.ImagePath);

                    // Layer images go to the path from design.EventId.GetDesignImage; a path with
                    // no directory part throws with the background image message and fails the
                    // whole design.
                    string customeImageLayerDir = Path.GetDirectoryName(customeImageLayerLocal);
                    if (!string.IsNullOrEmpty(customeImageLayerDir))
                    {
                        if (!Directory.Exists(customeImageLayerDir))
                        {
                            Directory.CreateDirectory(customeImageLayerDir);
                        }

                        // With a shared downloader present, the layer goes to it and no
                        // notification is sent here.
                        if (ApplicationFramework.EventImageDownloader != null)
                        {
                            ApplicationFramework.EventImageDownloader.DownloadDesignImages(design, customeImageLayer.ImagePath);

                        }
                        else
                        {
                            // Any layer download failure throws out of the loop, so later layers
                            // are not fetched and the cover is not rendered.
                            this._downloadWebClient.DownloadFile(new Uri(customeImageLayerRemote), customeImageLayerLocal);

                            ApplicationFramework.Notify("ChestCardDesignLayerImageDownloadSuccessed",
                                new DownloadImageSuccessedEventArgs<ChestCardDesign>(design)
                                {
                                    RemoteFileName = customeImageLayer.ImagePath
                                });
                        }

                    }
                    else
                    {
                        throw new Exception(SR.GetResource("无效的本地背景图片路径"));
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: failed args are recognised first, then any percentage below 100 is
        /// treated as progress, and exactly 100 as success.
        /// </summary>
        private void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            GenerateCoverImageFailedEventArgs failedArgs = e.UserState as GenerateCoverImageFailedEventArgs;
            if (failedArgs != null)
            {
                this.OnGenerateFailed(failedArgs);
                return;
            }
            if (e.ProgressPercentage < GenerateComplateProgress)
            {
                // The as-cast gives null when UserState is some other type, and handlers would
                // then receive null args.
                this.OnGenerating(e.UserState as GeneratingCoverImageEventArgs);
            }
            if (e.ProgressPercentage == GenerateComplateProgress)
            {
                this.OnGenerateSuccessed(e.UserState as GenerateCoverImageSuccessedEventArgs);
            }
        }
        #endregion

        #region 公开方法

        /// <summary>
        /// 生成会议证照封面
        /// </summary>
        /// <param name="design">对应的设计实体</param>
        public void GenerateCoverImage(ChestCardDesign design)
        {
            // A null design is ignored with no event.
            if (design == null) return;

            // The cache check, the duplicate check and the enqueue share one lock, so the worker
            // can't dequeue or write the cache between them.
            lock (this._queue)
            {
                string designKey = GetCacheKey(design);
                if (_cachedImages.ContainsKey(designKey))
                {
                    // A cache hit raises GenerateSuccessed and the app-wide notification
                    // synchronously on the caller's thread while the lock is held, so the worker's
                    // next dequeue or cache write waits until handlers return.
                    this.OnGenerateSuccessed(new GenerateCoverImageSuccessedEventArgs(design, this._cachedImages[designKey]));
                    return;
                }

                // ToList takes a snapshot of the queue for the key search; a design the worker has
                // already taken is no longer in the queue, so it passes this check.
                if (!this._queue.ToList().Exists(t => GetCacheKey(t) == designKey))
                    this._queue.Enqueue(design);

                // RunWorkerAsync throws InvalidOperationException while the worker is busy, so it
                // is started only when idle; a running worker picks up the new item on its next
                // pass.
                if (!this._worker.IsBusy)
                {
                    this._worker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// 删除某个会议对应的封面图
        /// </summary>
        /// <param name="design"></param>
        public void RemoveDesignCoverImage(ChestCardDesign design)
        {
            // A null design is ignored.
            if (design == null) return;

            // Taken under the queue lock so the worker can't write the cache while the entry is
            // being removed.
            lock (this._queue)
            {
                string designKey = GetCacheKey(design);
                if (_cachedImages.ContainsKey(designKey))
                {
                    this._cachedImages.Remove(designKey);
                }

                // The cover file on disk from GetDesignCoverImageFilePath is deleted along with
                // the cache entry.
                string imagePath = design.GetDesignCoverImageFilePath();
                if (File.Exists(imagePath))
                {
                    File.Delete(imagePath);
                }
            }
        }
        #endregion

        #region 静态单实例
        /// <summary>
        /// 默认单实例
        /// </summary>
        public static readonly ChestCardCoverGenerator DefaultGenerator = new ChestCardCoverGenerator();
        #endregion

        #region 事件



        #region 生成Cover图成功事件

        /// <summary>
        /// 生成Cover图成功事件
        /// </summary>
        public event EventHandler<GenerateCoverImageSuccessedEventArgs> GenerateSuccessed;

        /// <summary>
        /// 生成Cover图成功
        /// </summary>
        public class GenerateCoverImageSuccessedEventArgs : System.EventArgs
        {
            /// <summary>
            /// 初始化一个<see cref="GenerateCoverImageSuccessedEventArgs"/>类型的实例
            /// </summary>
            /// <param name="design"></param>
            /// <param name="coverImage"></param>
            public GenerateCoverImageSuccessedEventArgs(ChestCardDesign design, Image coverImage)
            {
                this.Design = design;
                // CoverImage is the same object stored in _cachedImages, so every subscriber and
                // later cache hits share one instance.
                this.CoverImage = coverImage;
            }

            /// <summary>
            /// 设计实体
            /// </summary>
            public ChestCardDesign Design { get; private set; }

            /// <summary>
            /// Cover图片
            /// </summary>
            public Image CoverImage { get; private set; }
        }

        /// <summary>
        /// 触发生成Logo和Cover图片成功
        /// </summary>
        /// <param name="args"></param>
        private void OnGenerateSuccessed(GenerateCoverImageSuccessedEventArgs args)
        {
            // Raises the local event, then the app-wide "ChestCardCoverGenerateSuccessed" notice
            // with the same args; only success is broadcast this way, while Generating and
            // GenerateFailed stay local.
            if (this.GenerateSuccessed != null) this.GenerateSuccessed(this, args);
            ApplicationFramework.Notify("ChestCardCoverGenerateSuccessed", args);
        }
        #endregion

        #region 生成Cover图进度变化事件

        /// <summary>
        /// 生成Cover图进度变化事件
        /// </summary>
        public event EventHandler<GeneratingCoverImageEventArgs> Generating;

        /// <summary>
        /// 正在生成封面图
        /// </summary>
        public class GeneratingCoverImageEventArgs : System.EventArgs
        {
            /// <summary>
            /// 初始化一个<see cref="GeneratingCoverImageEventArgs"/>类型的实例
            /// </summary>
            /// <param name="design"></param>
            /// <param name="progress"></param>
            /// <param name="useState"></param>
            public GeneratingCoverImageEventArgs(ChestCardDesign design, int progress, object useState = null)
            {
                this.Design = design;
                this.Progress = progress;
                // UseState holds the status text from the resource lookup, or null for the start
                // report from DoGenerate.
                this.UseState = useState;
            }

            /// <summary>
            /// 设计实体
            /// </summary>
            public ChestCardDesign Design { get; private set; }

            /// <summary>
            /// 进度
            /// </summary>
            public int Progress { get; private set; }

            /// <summary>
            /// 携带的信息
            /// </summary>
            public object UseState { get; private set; }
        }

        /// <summary>
        /// 触发封面图正在生成变化事件
        /// </summary>
        /// <param name="e"></param>
        private void OnGenerating(GeneratingCoverImageEventArgs e)
        {
            // Raised for every report below 100, including the start report with progress 0 and
            // null state.
            if (this.Generating != null) this.Generating(this, e);
        }
        #endregion

        #region 生成封面图失败事件

        /// <summary>
        /// 生成封面图失败事件
        /// </summary>
        public event EventHandler<GenerateCoverImageFailedEventArgs> GenerateFailed;

        /// <summary>
        /// 生成封面图失败
        /// </summary>
        public class GenerateCoverImageFailedEventArgs : System.EventArgs
        {
            /// <summary>
            /// 初始化一个<see cref="GenerateCoverImageFailedEventArgs"/>类型的实例
            /// </summary>
            /// <param name="design"></param>
            /// <param name="failedMessage"></param>
            public GenerateCoverImageFailedEventArgs(ChestCardDesign design, string failedMessage)
            {
                this.Design = design;
                // FailedMessage keeps only the exception's Message; the full exception goes to
                // Logger.Error in DoWork.
                this.FailedMessage = failedMessage;
            }

            /// <summary>
            /// 封面图设计
            /// </summary>
            public ChestCardDesign Design { get; private set; }

            /// <summary>
            /// 失败消息
            /// </summary>
            public string FailedMessage { get; private set; }
        }

        /// <summary>
        /// 触发生成LogoCover图片失败
        /// </summary>
        /// <param name="args"></param>
        private void OnGenerateFailed(GenerateCoverImageFailedEventArgs args)
        {
            // Failures reach only this event's subscribers, with no app-wide notification.
            if (this.GenerateFailed != null) this.GenerateFailed(this, args);
        }
        #endregion



        #endregion
    }
}
