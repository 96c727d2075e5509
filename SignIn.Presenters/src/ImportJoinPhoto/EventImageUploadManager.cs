/*
 * Uploads queued photo tasks in the background: AddNewTask enqueues under a lock and starts a
 * DispatchConsumerEngine whose work action is DoUpload, and each DoUpload call takes one task,
 * uploads it with the LAN or remote uploader and, for face tasks with a join, registers the face
 * before passing the task to JoinPhotoUploadedCallback. EventImageUploading fires before each
 * upload, and EventImageUploadCompleted fires directly on failure or is relayed from the
 * callback's event on success.
 */
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters.EventImageUploaders;
using SignIn.Presenters.FaceIdentify;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SignIn.Presenters.ImportJoinPhoto
{
	public class EventImageUploadManager
	{
		public static readonly EventImageUploadManager Instance = new EventImageUploadManager();

		private readonly DispatchConsumerEngine _taskEngine;

		/// <summary>
		/// Waiting tasks; every access locks on the queue object itself, since DoUpload can run
		/// alongside AddNewTask and CancelTaskByBatchNo.
		/// </summary>
		private readonly Queue<UploadTask> _waitTaskQueues = new Queue<UploadTask>();

		/// <summary>
		/// Consecutive DoUpload calls that found the queue empty, changed only through Interlocked
		/// and reset whenever a task is taken.
		/// </summary>
		private int _taskQueueEmptyTimes;

		private readonly JoinPhotoUploadedCallback _callback;

		public event EventHandler<EventImageUploadStatusChangedEventArgs> EventImageUploading;

		public event EventHandler<EventImageUploadStatusChangedEventArgs> EventImageUploadCompleted;

		private EventImageUploadManager()
		{
			this._taskEngine = new DispatchConsumerEngine(new Action(this.DoUpload), 5);
			this._callback = new JoinPhotoUploadedCallback();
			this._callback.SaveJoinPhotoNewPathCompleted += new EventHandler<EventImageUploadStatusChangedEventArgs>(this.Callback_SaveJoinPhotoNewPathCompleted);
		}

		private void DoUpload()
		{
			if (this.TryGetNewTask(out UploadTask task))
			{
				Interlocked.Exchange(ref this._taskQueueEmptyTimes, 0);
				try
				{
					task.Status = TaskStatus.Handling;
					// OnEventImageUploading does not catch, so an exception thrown by a handler
					// lands in the catch below and marks the task failed.
					this.OnEventImageUploading(new EventImageUploadStatusChangedEventArgs(task));
					IEventImageUploader eventImageUploader = this.GetEventImageUploader(task);
					task.RemoteFilePath = eventImageUploader.Upload(task.LocalFileFullPath, "");
					task.Status = TaskStatus.HandleSuccess;
					this.UploadSuccessed(task);
				}
				catch (Exception e)
				{
					Common.Logger.Error(e);
					task.Status = TaskStatus.HandleFailure;
					task.FailedMessage = e.Message;
					// On failure the completed event is raised here; on success it comes only
					// through Callback_SaveJoinPhotoNewPathCompleted.
					this.OnEventImageUploadCompleted(new EventImageUploadStatusChangedEventArgs(task));
				}
			}
			else if (Interlocked.Increment(ref this._taskQueueEmptyTimes) == 10)
			{
				// Only the call that brings the empty count to exactly 10 stops the engine;
				// AddNewTask starts it again.
				this._taskEngine.Stop();
			}
		}

		private void UploadSuccessed(UploadTask task)
		{
			if (task is FaceUploadTask faceUploadTask && faceUploadTask.Join != null)
			{
				try
				{
					this.AddJoinFaceStore(faceUploadTask);
				}
				catch (Exception e)
				{
					Common.Logger.Error(e);
					// A registration error does not fail the upload: the task keeps HandleSuccess,
					// gets DetectFailed with the message and still reaches the callback.
					faceUploadTask.FaceStatus = Common.Enums.HYEnum.FaceStatus.DetectFailed;
					faceUploadTask.FaceDetectFailMessage = e.Message;
				}
			}
			this._callback.HandleJoinPhotoUploadSuccessed(task);
		}

		private bool TryGetNewTask(out UploadTask task)
		{
			lock (this._waitTaskQueues)
			{
				task = null;
				if (this._waitTaskQueues.Any())
				{
					task = this._waitTaskQueues.Dequeue();
					return true;
				}
				return false;
			}
		}

		private IEventImageUploader GetEventImageUploader(UploadTask task)
		{
			if (ApplicationFramework.CurrentParameter.IsLanClient)
			{
				return new LanImageUploader(task.EventId);
			}
			return new RemoteImageUploader(task.EventId);
		}

		private void Callback_SaveJoinPhotoNewPathCompleted(object sender, EventImageUploadStatusChangedEventArgs e)
		{
			this.OnEventImageUploadCompleted(new EventImageUploadStatusChangedEventArgs(e.Task));
		}

		private void AddJoinFaceStore(FaceUploadTask faceTask)
		{
			FaceProcessResult faceProcessResult = JoinFaceProcesser.AddJoinFace(faceTask.Join, faceTask.RemoteFilePath);
			faceTask.FaceDetectFailMessage = faceProcessResult.FailedMessage;
			faceTask.FaceStatus = faceProcessResult.FaceStatus;
			faceTask.PersonId = faceProcessResult.PersonId;
		}

		protected virtual void OnEventImageUploading(EventImageUploadStatusChangedEventArgs args)
		{
			this.EventImageUploading?.Invoke(this, args);
		}

		protected virtual void OnEventImageUploadCompleted(EventImageUploadStatusChangedEventArgs args)
		{
			// Handler exceptions are logged and swallowed here, unlike in OnEventImageUploading,
			// so they never propagate to the caller.
			try
			{
				this.EventImageUploadCompleted?.Invoke(this, args);
			}
			catch (Exception e)
			{
				Common.Logger.Error(e);
			}
		}

		public void AddNewTask(UploadTask uploadTask)
		{
			if (uploadTask == null)
			{
				throw new ArgumentNullException("uploadTask");
			}
			lock (this._waitTaskQueues)
			{
				this._waitTaskQueues.Enqueue(uploadTask);
			}
			this._taskEngine.Start();
		}

		public List<UploadTask> CancelTaskByBatchNo(string batchNo)
		{
			if (string.IsNullOrWhiteSpace(batchNo))
			{
				throw new ArgumentNullException("batchNo");
			}
			lock (this._waitTaskQueues)
			{
				List<UploadTask> canceledTasks = new List<UploadTask>();
				// Snapshot and clear, then re-enqueue non-matching tasks in their original order;
				// only waiting tasks are cancelled, never one already dequeued. Example: waiting
				// A(b1), B(b2), C(b1) with batch b1 returns [A, C] marked Cancel and leaves [B].
				UploadTask[] waitTasks = this._waitTaskQueues.ToArray();
				this._waitTaskQueues.Clear();
				foreach (UploadTask uploadTask in waitTasks)
				{
					if (uploadTask.BatchNo == batchNo)
					{
						uploadTask.Status = TaskStatus.Cancel;
						canceledTasks.Add(uploadTask);
					}
					else
					{
						this._waitTaskQueues.Enqueue(uploadTask);
					}
				}
				return canceledTasks;
			}
		}
	}
}
