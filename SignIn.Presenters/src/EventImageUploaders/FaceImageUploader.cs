/*
 * Uploads attendee photos to the face API server in the background, through one shared instance.
 * Upload queues joins under a lock and adds to the total count. A timer firing every 100 ms fills
 * any idle slot out of five with a dequeued join, and each slot's task runs DoUpload. DoUpload
 * raises FaceImageUploading, then runs UploadPhotoJoin, which removes any existing face-server
 * person and then detects and registers a new one. It then raises FaceImageUploaded with the
 * changed join and the running counts. The join object itself receives the face status, message
 * and person id; nothing here saves it.
 */
using SignIn.Common;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Common.Enums;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using SignIn.Framework.ServiceVisitors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using SignIn.FaceIdentify;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using System.Threading;
using System.Threading.Tasks;
using SignIn.Presenters.FaceIdentify;

namespace SignIn.Presenters.EventImageUploaders
{
    /// <summary>
    /// 参会者头像上传（和FaceApi Server通信的）
    /// </summary>
    public class FaceImageUploader
    {
        /// <summary>
        /// The constructor is private, so this field is the only instance, and initializing it
        /// starts the dispatch timer.
        /// </summary>
        public static readonly FaceImageUploader Instance = new FaceImageUploader();

        #region Construct & Fields

        /// <summary>
        /// Pending joins. Upload guards the queue with lock and TryGetJoin with TryEnter, both on
        /// the queue itself.
        /// </summary>
        readonly Queue<CLEventUserJoin> _queue = new Queue<CLEventUserJoin>();
        readonly System.Timers.Timer _dispatchTimer;
        /// <summary>
        /// Five worker slots. Each slot holds the last task started for it and is refilled only
        /// after that task ends, so at most five uploads run at once.
        /// </summary>
        readonly Task[] _uploadTasks;
        readonly IEventJoinModel _joinModel;

        FaceImageUploader()
        {
            this._dispatchTimer = new System.Timers.Timer();
            this._dispatchTimer.Elapsed += _dispatchTimer_Elapsed;

            this._dispatchTimer.Interval = 100;
            this._uploadTasks = new Task[5];
            this._joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();

            // The timer starts ticking as soon as Instance is initialized, before any join is
            // queued. Empty ticks simply find nothing to dequeue.
            this._dispatchTimer.Enabled = true;

        }

        /// <summary>
        /// System.Timers.Timer can raise Elapsed on another pool thread while an earlier tick is
        /// still running. TryEnter on the timer makes such an overlapping tick skip instead of
        /// waiting.
        /// </summary>
        private void _dispatchTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Monitor.TryEnter(this._dispatchTimer))
            {
                try
                {
                    for (int i = 0; i < this._uploadTasks.Length; i++)
                    {
                        // A slot is free when it was never used or its task has ended. IsCompleted
                        // is already true for faulted and canceled tasks as well.
                        if (this._uploadTasks[i] == null ||
                            this._uploadTasks[i].IsCompleted ||
                            this._uploadTasks[i].IsCanceled ||
                            this._uploadTasks[i].IsFaulted)
                        {
                            // A tick takes at most one join per free slot, so a tick starts at
                            // most five uploads.
                            if (TryGetJoin(out CLEventUserJoin join))
                            {
                                // join is declared inside the loop body, so each lambda captures
                                // its own join.
                                this._uploadTasks[i] = Task.Factory.StartNew(() =>
                                {
                                    this.DoUpload(join);
                                });
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this._dispatchTimer);
                }
            }
        }

        /// <summary>
        /// Uses TryEnter rather than lock. While Upload is adding a batch, this returns false and
        /// the slot waits for the next tick.
        /// </summary>
        private bool TryGetJoin(out CLEventUserJoin join)
        {
            join = null;
            if (Monitor.TryEnter(this._queue))
            {
                try
                {
                    if (this._queue.Any())
                    {
                        join = this._queue.Dequeue();
                        return true;
                    }
                }
                finally
                {
                    Monitor.Exit(this._queue);
                }
            }
            return false;
        }

        /// <summary>
        /// _successCount is incremented whenever UploadPhotoJoin returns, whatever FaceStatus it
        /// set, so it counts processed joins rather than registered faces.
        /// </summary>
        private void DoUpload(CLEventUserJoin join)
        {
            
            this.OnFaceImageUploading(new FaceImageUploadStateChangedEventArgs(join, this._successCount, this._allCount, this._queue.Count));
            var joined = this.UploadPhotoJoin(join);
            Interlocked.Increment(ref this._successCount);
            this.OnFaceImageUploaded(new FaceImageUploadStateChangedEventArgs(joined, this._successCount, this._allCount, this._queue.Count));
        }

        public event EventHandler<FaceImageUploadStateChangedEventArgs> FaceImageUploading;
        public event EventHandler<FaceImageUploadStateChangedEventArgs> FaceImageUploaded;
        /// <summary>
        /// _allCount grows with every join passed to Upload and is never reset here. Both counts
        /// are therefore totals since the instance was created.
        /// </summary>
        private int _allCount;
        private int _successCount;

        private void OnFaceImageUploading(FaceImageUploadStateChangedEventArgs args)
        {
            this.FaceImageUploading?.Invoke(this, args);
        }

        private void OnFaceImageUploaded(FaceImageUploadStateChangedEventArgs args)
        {
            this.FaceImageUploaded?.Invoke(this, args);
        }
        #endregion

        #region Delete Person
        /// <summary>
        /// Deletes the person from the event's group on the face server. It uses the stored
        /// PersonId, or, when that is blank, the id GetPersonId derives from the event id and
        /// sign-in code. A failed delete is only logged. With clearFaceInfo the join's face fields
        /// are cleared whether the delete succeeded or not. A null person does nothing.
        /// </summary>
        private void DeleteFaceApiServerPerson(CLEventUserJoin person,bool clearFaceInfo=false)
        {
            if (person!=null)
            {
                var deletePersonResult = FaceApiProxy.DelPerson(person.EventId.ToString(), string.IsNullOrWhiteSpace(person.PersonId) ? FaceApiProxy.GetPersonId(person.EventId, person.SignInCode) : person.PersonId);
                
                if (!deletePersonResult.IsSuccessed)
                {
                    Logger.Error(new SignInBaseException($"删除参会者[{person.RealName}]的头像失败，错误：{deletePersonResult.ErrorMessage}"));
                }

                if (clearFaceInfo)
                {
                    person.FaceMessage = "";
                    person.FaceStatus = FaceStatus.None;
                    person.PersonId = "";

                }
            }
        }
        #endregion

        #region Upload
        /// <summary>
        /// Sets the join's face state. If face recognition is disabled, the state is cleared. If
        /// the image is blank, the state is cleared after any stored person is deleted. Otherwise
        /// the thumbnail URL must yield exactly one detected face before CreatePerson registers it.
        /// Example: when detection finds two faces, FaceMessage says the picture holds 2 faces,
        /// PersonId becomes "" and FaceStatus becomes UnknownError.
        /// </summary>
        private CLEventUserJoin UploadPhotoJoin(CLEventUserJoin join)
        {
            if (!ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
            {
                //清除人脸数据
                DeleteFaceApiServerPerson(join, true);
                return join;
            }
            // hadDeleted keeps the person from being deleted twice. A join with a PersonId is
            // deleted here, and the try block deletes only when this step did not run.
            var hadDeleted = false;
            if (!string.IsNullOrWhiteSpace(join.PersonId))
            {
                DeleteFaceApiServerPerson(join, true);
                hadDeleted = true;
            }

            if (string.IsNullOrEmpty(join.EventUserJoinImage))
            {
                join.FaceStatus = FaceStatus.None;
                join.FaceMessage = "";
                join.PersonId = "";
                return join;
            }

            var success = true;
            // The query string asks the image server for a thumbnail bounded by the default
            // maximum height and width. GetRemoteFromPart then converts it against
            // Application.ImgServerBaseUri before it is sent to the face API.
            var relativeEventUserJoinImage = join.EventUserJoinImage
                + $"?iopcmd=thumbnail&type=15&height={DefaultValueConstants.DefaultDownEventJoinImageMaxHeight}&width={DefaultValueConstants.DefaultDownEventJoinImageMaxWidth}";
            var relative = relativeEventUserJoinImage.GetRemoteFromPart(Application.ImgServerBaseUri);
            try
            {
                if(!hadDeleted)
                    DeleteFaceApiServerPerson(join, true);

                var detectResult = FaceApiProxy.DetectFaceUrl(join.EventId.ToString(), relative);
                // A null or empty face list counts as no face. A failed call keeps the server's
                // error message instead.
                if (!detectResult.IsSuccessed || detectResult.Data == null || detectResult.Data.Count <= 0)
                {
                    join.FaceMessage = !detectResult.IsSuccessed ? detectResult.ErrorMessage
                        : $"图片中不存在人脸";
                    success = false;
                }
                else
                {
                    if (detectResult.Data.Count > 1)
                    {
                        join.FaceMessage = $"图片包含{detectResult.Data.Count}张人脸";
                        success = false;
                    }
                }
            }
            catch (Exception dnxDetectEx)
            {
                Logger.Error(dnxDetectEx);
                success = false;
            }

            if (success)
            {
                // The person id sent is the derived one, but the id stored on the join is whatever
                // the server returns in r.Data.PersonId.
                var r = FaceApiProxy.CreatePerson(join.EventId.ToString(), join.RealName,
                    relative,
                    FaceApiProxy.GetPersonId(join.EventId, join.SignInCode));
                if (!r.IsSuccessed)
                {
                    join.FaceMessage = r.ErrorMessage;
                    success = false;
                }
                else
                {
                    join.PersonId = r.Data.PersonId;
                    success = true;
                }
            }
            if (success)
            {
                join.FaceMessage = "";
                join.FaceStatus = FaceStatus.Enabled;
            }
            else
            {
                // Every failure path ends here, so a failed join never keeps a PersonId.
                join.PersonId = "";
                join.FaceStatus = FaceStatus.UnknownError;
            }
            // Records the processed image under BakEventUserJoinImage on success and failure
            // alike.
            join.ExtraFields["BakEventUserJoinImage"] = join.EventUserJoinImage;
            return join;
        }
        #endregion

        /// <summary>
        /// A null or empty list is ignored. The whole batch is queued under the lock, so TryGetJoin
        /// cannot dequeue until all of it is in. A join passed twice is uploaded twice.
        /// </summary>
        public void Upload(IList<CLEventUserJoin> joins)
        {
            if (joins != null && joins.Any())
            {
                lock (this._queue)
                {
                    foreach (var item in joins)
                    {
                        this._queue.Enqueue(item);
                        Interlocked.Increment(ref this._allCount); 
                    }
                }
            }
        }
    }
}
