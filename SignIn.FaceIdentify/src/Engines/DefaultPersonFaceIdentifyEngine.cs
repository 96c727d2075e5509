/*
 * Runs face identification for one group on a background loop: callers push base64 images with
 * AddNew, and a worker task started in the constructor drains the shared queue and keeps only the
 * newest image. That image is decoded into a Bitmap, optionally compressed, and sent to
 * FaceApiProxy.FaceIdentify. The reply is mapped to a FaceIdentifyResult, and FaceIdentifying and
 * FaceIdentityCompleted are raised around the work. The queue doubles as the lock for the stopped
 * flag, so Start, Stop, AddNew and the drain step all coordinate through it, and Suspend pauses
 * processing until a set time.
 */
using SignIn.FaceIdentify.Extensions;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SignIn.FaceIdentify.Engines
{
    /// <summary>
    /// 人脸识别引擎
    /// </summary>
    public class DefaultPersonFaceIdentifyEngine : IFaceIdentifyEngine
    {
        /// <summary>
        /// The single worker task that runs DoWork, created once in the constructor.
        /// </summary>
        private Task _workTask = null;
        /// <summary>
        /// While true, AddNew ignores input and GetAndResetWaitImages returns nothing; it is
        /// changed inside a lock on the queue.
        /// </summary>
        private bool _stopped = false;
        /// <summary>
        /// Holds pending base64 frames and is also the monitor object used by Start, Stop, AddNew
        /// and GetAndResetWaitImages.
        /// </summary>
        private Queue<string> _waitTaskQueue = new Queue<string>();
        /// <summary>
        /// Set to construction time, so IsSuspended is false until Suspend moves it into the
        /// future.
        /// </summary>
        DateTime _suspendoffTime = DateTime.Now;
        internal readonly FaceIdentifyFailedMonitor FaceIdentityFailedMonitor = new FaceIdentifyFailedMonitor();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="groupId">群组组ID</param>
        public DefaultPersonFaceIdentifyEngine(string groupId, float acceptableCandidate)
        {
            if(String.IsNullOrWhiteSpace(groupId))
            {
                throw new ArgumentNullException("groupId");
            }

            // The range is inclusive: 0.0 and 1.0 are accepted, while 1.2 or -0.1 throw.
            if(acceptableCandidate < 0.0f || acceptableCandidate > 1.0f)
            {
                throw new ArgumentOutOfRangeException("candidate", SR.GetResource("相似度必须在0-1之间的范围"));
            }

            // Marked stopped before the worker starts, so Start below is the step that clears the
            // flag and lets queued frames through.
            _stopped = true;
            this.GroupId = groupId;
            this.AcceptableCandidate = acceptableCandidate;

            //开始运行
            _workTask = Task.Factory.StartNew(DoWork);
            this.Start();
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        public virtual void Start()
        {
            if(_stopped)
            {
                lock (_waitTaskQueue)
                {
                    _stopped = false;

                    // The task is only restarted when its status is one of these; a worker already
                    // running is left alone.
                    if (_workTask.Status == TaskStatus.Created
                        || _workTask.IsFaulted
                        || _workTask.IsCanceled
                        || _workTask.IsCompleted)
                        _workTask.Start();
                }
            }
        }

        public virtual void Suspend(double seconds)
        {
            // For example, Suspend(5) pauses processing for five seconds from now, and Suspend(0)
            // or a negative value ends a pause at once.
            _suspendoffTime = DateTime.Now.AddSeconds(seconds);
        }

        public virtual bool IsSuspended { get { return _suspendoffTime > DateTime.Now; } }

        public bool AutoCompressImage { get; set; } = false;

        public float AcceptableCandidate { get; private set; }

        /// <summary>
        /// 停止执行
        /// </summary>
        public virtual void Stop()
        {
            lock (_waitTaskQueue)
            {
                _waitTaskQueue.Clear();
                _stopped = true;
            }
        }

        /// <summary>
        /// 群组
        /// </summary>
        public string GroupId { get; private set; }

        /// <summary>
        /// 新的图像数据
        /// </summary>
        /// <param name="base64ImageData"></param>
        public virtual void AddNew(string base64ImageData)
        {
            // Frames that arrive while stopped are dropped rather than queued.
            if (_stopped)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(base64ImageData))
            {
                // Waits at most 50 ms for the lock; if the worker holds it longer, the frame is
                // silently discarded.
                if (Monitor.TryEnter(_waitTaskQueue, 50))
                {
                    try
                    {
                        _waitTaskQueue.Enqueue(base64ImageData);
                        return;
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    finally
                    {
                        Monitor.Exit(_waitTaskQueue);
                    }
                }
            }
        }

        /// <summary>
        /// 执行工作
        /// </summary>
        protected virtual void DoWork()
        {
            // Never exits; any exception from one pass is swallowed and the next pass begins.
            while (true)
            {
                try
                {
                    var images = GetAndResetWaitImages();
                    // Only the newest frame is identified, and older frames taken in the same
                    // drain are discarded.
                    var base64ImageData = images.LastOrDefault();
                    if (!String.IsNullOrWhiteSpace(base64ImageData))
                    {
                        DoFaceIdentify(base64ImageData);
                    }
                    else
                    {
                        // Idles briefly when nothing usable was drained, so the loop does not
                        // spin.
                        Thread.Sleep(50);   //休息50毫秒
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        protected virtual List<string> GetAndResetWaitImages()
        {
            List<string> list = new List<string>();

            // If the lock is not obtained within 100 ms, an empty list is returned and the queue
            // keeps its frames for the next pass.
            if (Monitor.TryEnter(_waitTaskQueue, 100))
            {
                try
                {
                    // While stopped, suspended or empty, nothing is returned, but the queue is
                    // still cleared below, so frames received during a suspension are thrown away.
                    if (!_stopped && !IsSuspended && _waitTaskQueue.Any())
                    {
                        list.AddRange(_waitTaskQueue.ToList());
                    }
                    _waitTaskQueue.Clear();
                }
                finally
                {
                    Monitor.Exit(_waitTaskQueue);
                }
            }

            return list;
        }

        /// <summary>
        /// 执行人脸搜索
        /// </summary>
        /// <param name="imageData"></param>
        protected virtual void DoFaceIdentify(string imageData)
        {
            ////因为存储时，只存储图像数据的base64编码是数据部分，去掉了前部分，这里要根据情况进行处理
            var base64ImageData = imageData.Replace("data:image/png;base64,", "");

            if (!String.IsNullOrWhiteSpace(base64ImageData))
            {
                this.OnFaceIdentifying(new EventArgs());
                FaceIdentifyResult result = null;
                System.Drawing.Bitmap bitmap = null;
                try
                {
                    // The decoded bitmap is copied because a GDI+ Bitmap built from a stream needs
                    // that stream to stay open, and the copy stays usable after both usings end.
                    using (var ms = new global::System.IO.MemoryStream(global::System.Convert.FromBase64String(base64ImageData)))
                    {
                        using (var decoded = new System.Drawing.Bitmap(ms))
                        {
                            bitmap = new System.Drawing.Bitmap(decoded);
                        }
                        //压缩图像
                        if (AutoCompressImage)
                        {
                            // The target width is half the image height; a 640x480 frame, for
                            // example, is compressed with maxWidth 240.
                            int maxWidth = bitmap.Height / 2;
                            bitmap = new CompressImageHelper().GetCompressBitmap(bitmap, maxWidth);
                        }
                        result = GetFaceIdentifyResult(bitmap);
                    }                  
                }
                catch (Exception ex)
                {
                    // Any failure in decoding or identification becomes a result with no matches;
                    // a TimeoutException maps to Timeout and anything else to FaceException.
                    result = new FaceIdentifyResult()
                    {
                        ErrorMsg = ex.ToString(),
                        ResultType = (ex is TimeoutException) ? FaceIdentifyResultType.Timeout : FaceIdentifyResultType.FaceException,
                        Results = new List<Model.Results.PersonFaceIdentifyResult>()
                    };
                }

                // Called on both success and failure; bitmap can be null if decoding failed before
                // the copy was made.
                IdentifyCompletedProcess(base64ImageData, bitmap, result);
            }
        }

        protected virtual FaceIdentifyResult GetFaceIdentifyResult(System.Drawing.Bitmap bitmap)
        {
            //标记识别时间,请求 + 识别时间
            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            // The stopwatch measures the whole proxy call, so RequestTimeMs includes network time,
            // while IdentifyTimeMs comes from the processing time the service reports.
            var apiResult = FaceApiProxy.FaceIdentify(this.GroupId, bitmap);
            stopWatch.Stop();

            //对结果进行判断，是否满足要求
            FaceIdentifyResult result = new FaceIdentifyResult()
            {
                RequestTimeMs = stopWatch.ElapsedMilliseconds,
                IdentifyTimeMs = apiResult.ProcessTimeMillseconds
            };
            if (apiResult.IsSuccessed)
            {
                // A successful call with no faces in its data is reported as FaceIsNot.
                if (apiResult.Data == null || apiResult.Data.Count <= 0)      //没有识别结果
                {
                    result.ResultType = FaceIdentifyResultType.FaceIsNot;
                }
                else
                {
                    result.Results = apiResult.Data;
                    var identifyResults = apiResult.Data.GetMatchIdenifyResults(this.AcceptableCandidate);
                    // Results keeps every face returned, but the outcome is Success only if at
                    // least one face has a candidate whose best confidence reaches
                    // AcceptableCandidate; with 0.8, a best score of 0.75 gives Failed.
                    result.ResultType = identifyResults.Any() ? FaceIdentifyResultType.Success : FaceIdentifyResultType.Failed;        //存在满足可接受的识别结果，就算成功，否则就是识别失败
                }

            }
            else
            {
                // Service errors map as follows: TimeOut becomes Timeout, Exception becomes
                // FaceException, and any other code becomes FaceIdentifyFail.
                if(apiResult.ErrorCode == Model.Results.ErrorCode.TimeOut){
                    result.ResultType = FaceIdentifyResultType.Timeout;
                }
                else if(apiResult.ErrorCode == Model.Results.ErrorCode.Exception){
                    result.ResultType = FaceIdentifyResultType.FaceException;
                }else{
                    result.ResultType = FaceIdentifyResultType.FaceIdentifyFail;
                }

                result.ErrorMsg = apiResult.ErrorMessage;
            }

            return result;
        }

        protected virtual void IdentifyCompletedProcess(string base64ImageData, System.Drawing.Bitmap bitmap, FaceIdentifyResult result)
        {
            // The continuous failure count passed here is always 0.
            this.OnFaceIdentityCompleted(new FaceIdentifyCompletedEventArgs(base64ImageData, bitmap, result, 0));
        }

        #region 事件相关定义
        /// <summary>
        /// 人脸识别前
        /// </summary>
        public event EventHandler FaceIdentifying;

        /// <summary>
        /// 人脸识别完成
        /// </summary>
        public event EventHandler<FaceIdentifyCompletedEventArgs> FaceIdentityCompleted;

        /// <summary>
        /// 触发人脸识别前事件
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnFaceIdentifying(EventArgs args)
        {
            if (this.FaceIdentifying != null)
            {
                // Handlers run on the worker task's thread, not on the thread that called AddNew.
                this.FaceIdentifying(this, args);
            }
        }

        /// <summary>
        /// 触发人脸识别结束事件
        /// </summary>
        /// <param name="args">人脸识别的结果参数</param>
        protected virtual void OnFaceIdentityCompleted(FaceIdentifyCompletedEventArgs args)
        {
            if (this.FaceIdentityCompleted != null)
            {
                this.FaceIdentityCompleted(this, args);
            }
        }
        #endregion
    }
}
