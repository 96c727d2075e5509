/*
 * Writes the outcome of a photo upload back to the attendee's database record. That outcome is the
 * new remote image path and a local album copy of the file, plus the face status, message and
 * person id for face tasks. With SQLite, HandleJoinPhotoUploadSuccessed only queues tasks, and one
 * background task started in the constructor drains the queue and writes them one at a time. With
 * other databases the write runs on the caller's thread. Each write is tried up to three times,
 * and SaveJoinPhotoNewPathCompleted plus two application notifications follow every task,
 * succeeded or failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using SignIn.Common;
using SignIn.Common.Enums;

using SignIn.Entity;
using SignIn.Core;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;
using SignIn.Presenters.DataSynchronizer.Scopes;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using System.IO;
using SignIn.Framework.EventArgs;
using System.Threading;

namespace SignIn.Presenters.ImportJoinPhoto
{
    public class JoinPhotoUploadedCallback
    {
        /// <summary>
        /// Only the SQLite writer loop reads this. Setting it true ends the loop after its current
        /// pass.
        /// </summary>
        public bool CancellationPending { get; set; }

        /// <summary>
        /// 上传失败后的最大重试次数
        /// </summary>
        private const int UpdateFailedMaxRetryCount = 3;
        private readonly Queue<UploadTask> _waitTasks = new Queue<UploadTask>();
        private readonly CompressImageHelper _compressImageHelper = new CompressImageHelper();
        private readonly Task _sqliteDataAccessTask;
        /// <summary>
        /// 是否使用了Sqlite数据库
        /// </summary>
        private readonly bool _usedSqliteDatabase;

        public JoinPhotoUploadedCallback()
        {
            // The database type is read once at construction, so the chosen path holds for the
            // instance's whole lifetime.
            if (ApplicationFramework.CurrentParameter.SystemSetting.DataBaseType == DataBaseType.Sqlite)
            {
                _usedSqliteDatabase = true;
                _sqliteDataAccessTask = Task.Factory.StartNew(SqliteUpdateJoinPhotoPath);
            }
        }

        /// <summary>
        /// Sqlite下服务器图片上传完毕后的事件
        /// </summary>
        public event EventHandler<EventImageUploadStatusChangedEventArgs> SaveJoinPhotoNewPathCompleted;
        /// <summary>
        /// Handlers run before the notifications. An exception from a handler is logged and also
        /// skips both notifications.
        /// </summary>
        protected virtual void OnSaveJoinPhotoNewPathCompleted(EventImageUploadStatusChangedEventArgs args)
        {
            try
            {
                this.SaveJoinPhotoNewPathCompleted?.Invoke(this, args);
                // After a successful write, Tag is the saved database copy of the join. After a
                // failure it is still the original join.
                var ea = new AddOrUpdateSuccessedEventArgs(args.Task.Tag);
                ApplicationFramework.Notify("SingleEventJoinChanged", ea);
                ApplicationFramework.Notify("EventJoinImageChanged", ea);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }
        /// <summary>
        /// 上传参会者照片成功后修改为新的路径
        /// </summary>
        /// <param name="task"></param>
        public void HandleJoinPhotoUploadSuccessed(UploadTask task)
        {
            // Under SQLite this returns before the record is written, and the completion event is
            // raised later from the writer thread.
            if (_usedSqliteDatabase)
            {
                lock (this._waitTasks)
                {
                    this._waitTasks.Enqueue(task);
                }
            }
            else
            {
                this.UploadJoinPhotoSuccessedSaveNewPath(task);
            }
        }

        private void SqliteUpdateJoinPhotoPath()
        {
            while (!this.CancellationPending)
            {
                List<UploadTask> lsTasks = new List<UploadTask>();
                lock (this._waitTasks)
                {
                    if (this._waitTasks.Any())
                    {
                        // The whole queue is copied and cleared under the lock and then written
                        // outside it. Producers are therefore blocked only for the copy.
                        lsTasks.AddRange(this._waitTasks);
                        this._waitTasks.Clear();
                    }
                }
                if (lsTasks.Any())
                {
                    foreach (var task in lsTasks)
                    {
                        this.UploadJoinPhotoSuccessedSaveNewPath(task);
                    }
                }
                else
                {
                    // The loop sleeps only when nothing was queued, so a steady stream of tasks is
                    // written without pauses.
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Example: if the first attempt throws and the second succeeds, break leaves retryCount at
        /// 1, below the limit, so the task stays Sucessed. Three throws leave retryCount at 3, and
        /// the task is marked Failed with the last exception's message.
        /// </summary>
        private void UploadJoinPhotoSuccessedSaveNewPath(UploadTask task)
        {
            var retryCount = 0; //回写失败的重试次数
            Exception exc = null;
            do
            {
                try
                {
                    var join = task.Tag as CLEventUserJoin;
                    CLEventUserJoin dbJoin = join;
                    // The read, the changes and the save all happen inside a scope keyed by the
                    // join's uuid.
                    using (new SingleJoinLockScope(join.uuid, SR.GetResource("上传头像完成修改新路径")))
                    {
                        IEventJoinModel model = ApplicationFramework.CurrentParameter.IsAuto
                                            ? new EventJoinModel()
                                            : BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                        // The record is read from the database again, so only the fields set below
                        // replace what is stored.
                        dbJoin = model.GetEventJoinByUuid(join.uuid, false);
                        // The stored path and the album copy change only when the stored image
                        // differs from the task's remote path. The copy needs the local file to
                        // exist and never replaces an existing album file.
                        if (dbJoin.EventUserJoinImage != task.RemoteFilePath)
                        {
                            //专辑，移动后的文件路径（此时必然已经是移动后的文件路径了）
                            var albumPath = EventImageVisitorFactory.GetEventImageVisitor(dbJoin.EventId).GetFullPath(EventImageType.CheckInImage, task.RemoteFilePath);
                            var localPath = task.LocalFileFullPath;
                            if (File.Exists(localPath) && !File.Exists(albumPath))
                            {
                                // The album path mirrors the remote one, whose folders may not exist yet.
                                Directory.CreateDirectory(Path.GetDirectoryName(albumPath));
                                File.Copy(localPath, albumPath, true);
                            }
                            dbJoin.EventUserJoinImage = task.RemoteFilePath;
                        }

                        // NeedUpload is set on every successful write, even when the path was
                        // already current.
                        dbJoin.NeedUpload = true;
                        #region 保存人脸相关的信息
                        //修改为新的路径后，需要持久化保存人脸相关的信息到数据库
                        if (task is FaceUploadTask ft)
                        {
                            dbJoin.FaceMessage = ft.FaceDetectFailMessage;
                            dbJoin.FaceStatus = ft.FaceStatus;
                            dbJoin.PersonId = ft.PersonId;

                            dbJoin.ExtraFields["BakEventUserJoinImage"] = task.RemoteFilePath;
                        }
                        #endregion
                        model.AddOrUpdate(dbJoin);

                        // Tag is replaced with the saved record so event handlers see what was
                        // written.
                        task.Tag = dbJoin;
                        task.CallbackStatus = SignIn.Entity.TaskStatus.Sucessed;

                        break;
                    }
                }
                catch (Exception e)
                {
                    exc = e;
                    Logger.Error(e);
                }
                ++retryCount;
            } while (retryCount < UpdateFailedMaxRetryCount);

            if (retryCount >= UpdateFailedMaxRetryCount)
            {
                task.CallbackStatus = SignIn.Entity.TaskStatus.Failed;
                task.FailedMessage = exc != null ? exc.Message : "回写数据库失败";
            }
            OnSaveJoinPhotoNewPathCompleted(new EventImageUploadStatusChangedEventArgs(task));
        }
    }
}
