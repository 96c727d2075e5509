/*
 * Queues attendees for face verification and works through them on a DispatchConsumerEngine that
 * calls DoVerify. VerifyJoinsFace turns each join into a FaceUploadTask tagged with the join and
 * the batch number, then starts the engine. DoVerify takes one task, runs
 * JoinFaceProcesser.AddJoinFace, copies the result onto the task and hands it to
 * JoinPhotoUploadedCallback to be saved. When the callback reports the save, VerifyFaceCompleted
 * is raised with that task.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.Common;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Common.Enums;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource.EventImages;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.ImportJoinPhoto;
using SignIn.Framework.Exceptions;
using SignIn.FaceIdentify;
using System.Threading;
using SignIn.FaceIdentify.Model;

namespace SignIn.Presenters.FaceIdentify
{
    public class VerifyFaceCompletedEventArgs : EventArgs
    {
        public VerifyFaceCompletedEventArgs(FaceUploadTask task)
        {
            this.Task = task ?? throw new ArgumentNullException(nameof(task));
        }

        public FaceUploadTask Task { get; private set; }
    }

    public class JoinFaceVerification
    {
        readonly DispatchConsumerEngine _taskEngine;
        readonly ConcurrentQueue<FaceUploadTask> _waitTasks = new ConcurrentQueue<FaceUploadTask>();
        readonly JoinPhotoUploadedCallback _callback;

        /// <summary>
        /// Default is a shared instance, but the constructor is public. Every other instance gets
        /// its own engine, queue and callback.
        /// </summary>
        public static readonly JoinFaceVerification Default = new JoinFaceVerification();
        /// <summary>
        /// Counts consecutive DoVerify calls that found no task. Dequeuing any task resets it to
        /// zero.
        /// </summary>
        private int _taskQueueEmptyTimes;
        public event EventHandler<VerifyFaceCompletedEventArgs> VerifyFaceCompleted;

        public JoinFaceVerification()
        {
            this._taskEngine = new DispatchConsumerEngine(this.DoVerify, 5); //最多5个线程同时上传头像
            // Under SQLite, creating the callback also starts its background writer task, one per
            // instance.
            this._callback = new JoinPhotoUploadedCallback();
            this._callback.SaveJoinPhotoNewPathCompleted += Callback_SaveJoinPhotoNewPathCompleted;
        }

        private void DoVerify()
        {
            if (TryGetNewTask(out FaceUploadTask task))
            {
                Interlocked.Exchange(ref this._taskQueueEmptyTimes, 0);
                //因为要请求Face Api Server,可能会有延迟，所以用线程
                try
                {
                   // The image passed is the join's EventUserJoinImage value, not the local full
                   // path stored in the task.
                   var result= JoinFaceProcesser.AddJoinFace(task.Join, task.Join.EventUserJoinImage);
                    task.FaceDetectFailMessage = result.FailedMessage;
                    task.FaceStatus = result.FaceStatus;
                    task.PersonId = result.PersonId;
                }
                catch (Exception ex)
                {
                    // On an exception, PersonId on the task is left as it was.
                    task.FaceDetectFailMessage = ex.Message;
                    task.FaceStatus = FaceStatus.UnknownError;
                }
                finally
                {
                    // Every dequeued task reaches the callback, successful or not, so each one
                    // goes through the database step.
                    this._callback.HandleJoinPhotoUploadSuccessed(task);
                }
            }
            else
            {
                // The engine stops on exactly the tenth consecutive empty call. Using equality
                // means this happens once per run of empty calls. VerifyJoinsFace calls Start
                // again when new work arrives.
                if (Interlocked.Increment(ref _taskQueueEmptyTimes) == 10)
                {
                    _taskEngine.Stop();
                }
            }
        }

        private bool TryGetNewTask(out FaceUploadTask task)
        {
            //从头取出
            return this._waitTasks.TryDequeue(out task);
        }

        private void Callback_SaveJoinPhotoNewPathCompleted(object sender, ImportJoinPhoto.EventImageUploadStatusChangedEventArgs e)
        {
            this.OnVerifyFaceCompleted(new VerifyFaceCompletedEventArgs(e.Task as FaceUploadTask));
        }

        private void OnVerifyFaceCompleted(VerifyFaceCompletedEventArgs args)
        {
            this.VerifyFaceCompleted?.Invoke(this, args);
        }

        /// <summary>
        /// Start and Stop check Running first, so a repeated call does not start or stop the engine
        /// a second time.
        /// </summary>
        public void Start()
        {
            if (!this._taskEngine.Running)
            {
                this._taskEngine.Start();
            }
        }
        public void Stop()
        {
            if (this._taskEngine.Running)
            {
                this._taskEngine.Stop();
            }
        }
        /// <summary>
        /// 人脸认证
        /// </summary>
        /// <param name="joins"></param>
        public void VerifyJoinsFace(IList<CLEventUserJoin> joins, string batchNo)
        {
            // An empty list throws ArgumentNullException just like null, and so does a blank batch
            // number.
            if (joins == null || joins.Count <= 0)
            {
                throw new ArgumentNullException(nameof(joins));
            }
            if (string.IsNullOrWhiteSpace(batchNo))
            {
                throw new ArgumentNullException(nameof(batchNo));
            }

            // ConcurrentQueue already handles single enqueues. The lock keeps each call's batch
            // contiguous in the queue when calls overlap.
            lock (this._waitTasks)
            {
                // The image visitor comes from the first join's event and is used for every join,
                // so all paths are resolved against that event's image folders.
                var eiv = EventImageVisitorFactory.GetEventImageVisitor(joins[0].EventId);
                foreach (var join in joins)
                {
                    // RemoteFilePath keeps the join's relative image value. The callback compares
                    // it with the database copy before changing the stored path.
                    var task = new FaceUploadTask(join.EventId, eiv.GetFullPath(EventImageType.CheckInImage, join.EventUserJoinImage), "")
                    {
                        Tag = join,
                        BatchNo = batchNo,
                        RemoteFilePath = join.EventUserJoinImage
                    };
                    this._waitTasks.Enqueue(task);
                }
            }
            this.Start();
        }
    }
}
