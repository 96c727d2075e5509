/*
 * Imports a batch of photos in two phases. A background worker copies each pending file into the
 * event image catalog, trying each file up to three times, and queues one upload task per copied
 * file with the shared upload manager. The worker's progress drives the matching bar.
 * Upload-manager events, filtered by batch number, drive the upload bar, and a one-second timer
 * shows elapsed time for both phases. The step advances once completed uploads equal the file
 * count minus copy failures. Cancel either stops the worker or cancels the batch's uploads, and
 * running in the background hands the work to the container and detaches this control from upload
 * events.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using SignIn.Presenters;
using SignIn.Presenters.ImportJoinPhoto;

namespace SignIn.Components.V6.JoinPhoto
{
    public partial class UcDoImportWork : UserRegion.UcBaseSubStep
    {
        public UcImportJoinPhotoContainer ImportContainer { get; private set; }

        /// <summary>
        /// Read through the container on every access, so it always reflects the container's
        /// current entity.
        /// </summary>
        private BatchMatchJoinPhotoLog _importLog { get { return ImportContainer.CurrentEntity; } }

        /// <summary>
        /// Progress reports let the matching labels update from ProgressChanged, and cancellation
        /// support is what btnCancel relies on.
        /// </summary>
        private readonly BackgroundWorker _bindImage2JoinWorker = new BackgroundWorker()
        {
            WorkerReportsProgress = true,
            WorkerSupportsCancellation = true,
        };

        /// <summary>
        /// Counts total attempts, not extra retries: the loop runs while tryTimes &lt; 3, so a file
        /// is copied at most three times.
        /// </summary>
        private const int BindFailMaxRetryTimes = 3;

        private DateTime _bindStartTime;

        /// <summary>
        /// Stays null until the first upload is queued, and until then the timer skips the upload
        /// elapsed time.
        /// </summary>
        private DateTime? _uploadStartTime = null;

        /// <summary>
        /// Taken once here. Its Count is the denominator for upload progress and the base of the
        /// completion check.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<FileInfo, CLEventUserJoin> _needUploadFiles;

        private readonly Framework.Interface.IEventImageVisitor _eventImageVisitor;

        public UcDoImportWork(UcImportJoinPhotoContainer container)
        {
            // Must be assigned before InitializeComponent and before _importLog is read below,
            // since _importLog goes through it.
            ImportContainer = container ?? throw new ArgumentNullException("container");
            InitializeComponent();

            _needUploadFiles = _importLog.GetNeedUploadFiles();
            _eventImageVisitor = EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId);
            _bindImage2JoinWorker.DoWork += this._bindImage2JoinWorker_DoWork;
            _bindImage2JoinWorker.ProgressChanged += this._bindImage2JoinWorker_ProgressChanged;
            _bindImage2JoinWorker.RunWorkerCompleted += this._bindImage2JoinWorker_RunWorkerCompleted;

            // These handlers stay attached unless the user switches to background run. Events from
            // other batches are ignored by comparing BatchNo.
            EventImageUploadManager.Instance.EventImageUploading += Instance_EventImageUploading;
            EventImageUploadManager.Instance.EventImageUploadCompleted += Instance_EventImageUploadCompleted;

            lblAllCount.Text = string.Format(SR.GetResource("头像：共{0}个"), _needUploadFiles.Count);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The suspension set here is released in GotoNextStep, on cancel, or on background
            // run.
            SuspendOn();
            timerBind.Start();
            _bindStartTime = DateTime.Now;
            // Passes a list of the dictionary's pairs. The cast at the top of DoWork depends on
            // this exact type.
            _bindImage2JoinWorker.RunWorkerAsync(_needUploadFiles.ToList());
        }

        private void _bindImage2JoinWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var files = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<FileInfo, CLEventUserJoin>>)e.Argument;
            var bindFailFiles = new System.Collections.Generic.List<CLEventUserJoin>();

            for (int i = 0; i < files.Count; i++)
            {
                // Checked before each file. Files from index i onward have not been copied, so
                // they replace whatever CancelledUploadFiles held before.
                if (_bindImage2JoinWorker.CancellationPending)
                {
                    e.Cancel = true;
                    var unBindFiles = files.Skip(i);
                    _importLog.CancelledUploadFiles.Clear();
                    foreach (var f in unBindFiles)
                    {
                        _importLog.CancelledUploadFiles.Add(f.Key, f.Value);
                    }
                    return;
                }
                
                // Percent after finishing this file: with 8 files, i = 2 gives 3 * 100 / 8 = 37.5,
                // truncated to 37, and the last file gives 100. An empty list never enters the
                // loop.
                int progress = (int)((i + 1) * 100f / files.Count);
                _bindImage2JoinWorker.ReportProgress(progress, files[i].Value.RealName);
                // Runs on the worker thread, so a successful copy also queues its upload from
                // here.
                BindImage2Join(files[i].Key, files[i].Value);
            }
            e.Result = bindFailFiles;
        }

        private void BindImage2Join(FileInfo file,CLEventUserJoin join)
        {
            int tryTimes = 0;          
            bool success = false;
            string savePathResult = "";
            Exception bindException = null;
            do
            {
                try
                {
                    // A new GUID name on every attempt keeps copies unique while preserving the
                    // file's extension.
                    var fileName = Guid.NewGuid().ToString("N") + file.Extension;
                    savePathResult = ApplicationFramework.CurrentEvent.SaveFileToImageCatalog(file.FullName, fileName);
                    success = true;
                }
                catch (Exception exc)
                {
                    bindException = exc;
                    Logger.Error(exc);
                    tryTimes++;
                    // In a do-while, continue jumps to the loop condition, so a failure retries
                    // until the limit. A success falls through to break.
                    continue;
                }
                break;
            }
            while (tryTimes < BindFailMaxRetryTimes);

            // A file that failed all attempts is recorded with its last exception. Recorded
            // failures lower the count of uploads needed to finish.
            if (success)
            {
                UploadJoinImage(join, savePathResult);
                return;
            }
            this._importLog.BindFailedFiles.Add(new JoinPhotoFileBinding()
                                                { File = file, Join = join, FailedException = bindException });
        }

        private void _bindImage2JoinWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblBindDetail.Text = string.Format(SR.GetResource("正在匹配[{0}]的头像..."), e.UserState);
            lblBindProgress.Text = string.Format(SR.GetResource("正在匹配头像：{0}%"), e.ProgressPercentage);
            bindProgressBar.Value = e.ProgressPercentage;
            // At 100% the last file has been reported, so the per-name detail line is hidden.
            if (e.ProgressPercentage == 100)
            {
                lblBindDetail.Visible = false;
            }
        }

        private void _bindImage2JoinWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                CancelBindWorkerCompleted();
            }
            else if (!_canToNextStep && !this.IsDisposed
                     && this._importLog.CompletedTaskCount == this._needUploadFiles.Count - this._importLog.BindFailedFiles.Count)
            {
                // Catches the case where the final file failed to copy after every other upload
                // had finished, when no further upload event would arrive. The _canToNextStep
                // check keeps this from advancing a second time.
                this.timerBind.Enabled = false;
                GotoNextStep();
            }
        }

        private void SuspendOn()
        {
            ApplicationFramework.SuspendOnByMessage(_importLog.BatchNo, SR.GetResource("正在执行添加头像操作，请先切为【后台运行】！"));
        }

        private void SuspendOff()
        {
            ApplicationFramework.SuspendOff(_importLog.BatchNo);
        }

        private void UploadJoinImage(CLEventUserJoin join, string fullPath)
        {

            // The upload clock starts with the first queued task, not when the control loads.
            if (!_uploadStartTime.HasValue)
            {
                _uploadStartTime = DateTime.Now;
            }
            UploadTask task;
            // Face-enabled events queue a FaceUploadTask that also carries the sign-in code. Both
            // task kinds carry the batch number that the event handlers filter on.
            if (ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
            {
                task = new FaceUploadTask(join.EventId, fullPath, join.SignInCode)
                           {BatchNo = _importLog.BatchNo, Tag = join};
            }
            else
            {
                task = new UploadTask(join.EventId, fullPath) { BatchNo = _importLog.BatchNo, Tag = join };
            }

            _importLog.UploadTasks.Add(task);
            EventImageUploadManager.Instance.AddNewTask(task);
        }

        private void Instance_EventImageUploading(object sender, EventImageUploadStatusChangedEventArgs e)
        {
            if (e.Task.BatchNo == _importLog.BatchNo)
            {
                this.SafeRunMethod(() =>
                {
                    // Shows 0% only while the label is still empty; later percentages come from
                    // the completion handler.
                    if (string.IsNullOrWhiteSpace(lblUploadProgress.Text))
                    {
                        var tipFormat = e.Task is FaceUploadTask ? "正在上传审核头像：{0}%" : "正在上传头像：{0}%";
                        this.lblUploadProgress.Text = string.Format(SR.GetResource(tipFormat), 0);
                    }
                });
            }
        }

        private void Instance_EventImageUploadCompleted(object sender, EventImageUploadStatusChangedEventArgs e)
        {
            if (e.Task.BatchNo == _importLog.BatchNo)
            {
                this.SafeRunMethod(() =>
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                    // Example: with 20 files and none failed, completing the 20th task advances
                    // the step. At 7 completed, progress is 7 * 100 / 20 = 35.
                    int completedCount = this._importLog.CompletedTaskCount;
                    // Completion is measured against the file count fixed in the constructor,
                    // less the files that failed to copy. Reaching it stops the timer and moves on
                    // instead of drawing 100%.
                    if (completedCount == this._needUploadFiles.Count - this._importLog.BindFailedFiles.Count)
                    {
                        this.timerBind.Enabled = false;
                        GotoNextStep();
                        return;
                    }
                    int progress = (int)(completedCount * 100f / this._needUploadFiles.Count); //completed task count in this log
                    // Redraws only when the integer percent changes. The first change also enables
                    // the background-run button, which starts disabled.
                    if (progress != this.uploadProgressBar.Value)
                    {
                        if (!btnBackgroundRun.Enabled)//后台运行按钮灰掉了
                        {
                            btnBackgroundRun.Enabled = true;
                            btnBackgroundRun.BackgroundImage = Properties.Resources.bg_btn2;
                            btnBackgroundRun.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
                        }
                        uploadProgressBar.Value = progress;
                        var tipFormat = e.Task is FaceUploadTask ? "正在上传审核头像：{0}%" : "正在上传头像：{0}%";
                        this.lblUploadProgress.Text = string.Format(SR.GetResource(tipFormat), progress);
                    }
                });
            }
        }

        private void timerBind_Tick(object sender, EventArgs e)
        {
            // Each clock stops updating once its bar reaches its maximum.
            if (bindProgressBar.Value < bindProgressBar.Maximum)
            {
                var consuming = DateTime.Now - _bindStartTime;
                ShowTimeConsuming(lblBindTimeConsuminig, bindProgressBar, consuming);
            }

            if (_uploadStartTime.HasValue && uploadProgressBar.Value < uploadProgressBar.Maximum)
            {
                var consuming = DateTime.Now - _uploadStartTime.Value;
                ShowTimeConsuming(lblUploadTimeConsuminig, uploadProgressBar, consuming);
            }
        }

        private void ShowTimeConsuming(Label lbl, ProgressBar bar, TimeSpan consuming)
        {
            // Elapsed time is shown through a DateTime built from its ticks: 75 seconds formats as
            // "01:15", and over one hour as "HH:mm:ss".
            var format = consuming.TotalHours > 1 ? "HH:mm:ss" : "mm:ss";
            lbl.Text = string.Format(SR.GetResource("已用时间：{0}"), new DateTime(consuming.Ticks).ToString(format));
            // Right-aligns the auto-sized label to the bar's right edge, because its width changes
            // with the text.
            lbl.Location = new System.Drawing.Point(bar.Right - lbl.Width, lbl.Location.Y);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (ShowQuestion(SR.GetResource("是否要终止执行？"), "提示", MessageBoxDefaultButton.Button1)
                == DialogResult.Yes)
            {
                // While the worker runs, CancelAsync only sets a flag. DoWork stops before the
                // next file and RunWorkerCompleted then cancels the uploads. Once the worker has
                // finished, the batch's uploads are cancelled directly.
                if (_bindImage2JoinWorker.IsBusy)
                {
                    _bindImage2JoinWorker.CancelAsync();
                }
                else
                {
                    CancelUploadWork();
                }
            }
        }

        private void CancelBindWorkerCompleted()
        {
            timerBind.Stop();
            ApplicationFramework.SuspendOff(_importLog.BatchNo);
            CancelUploadWork();
        }

        private void CancelUploadWork()
        {
            EventImageUploadManager.Instance.CancelTaskByBatchNo(_importLog.BatchNo);

            GotoNextStep();
        }

        public override bool CanToPrevStep()
        {
            return false;
        }

        private void btnBackgroundRun_Click(object sender, EventArgs e)
        {
            if (ShowQuestion("是否要后台执行？", "提示", MessageBoxDefaultButton.Button1)
                == DialogResult.Yes)
            {
                // Detaches the upload handlers so this control no longer reacts to the batch while
                // it runs in the background.
                ImportContainer.RunAsBackground();
                EventImageUploadManager.Instance.EventImageUploading -= Instance_EventImageUploading;
                EventImageUploadManager.Instance.EventImageUploadCompleted -= Instance_EventImageUploadCompleted;
                SuspendOff();//后台运行时去掉挂起图标
            }
        }

        /// <summary>
        /// Set only in GotoNextStep. It also blocks a second advance from RunWorkerCompleted.
        /// </summary>
        private bool _canToNextStep = false;

        public override bool CanToNextStep()
        {
            return _canToNextStep;
        }

        private void GotoNextStep()
        {
            // Suspension is released and data sync restarted before the flag is set. The flag must
            // be true before ToNextStep, since the container may ask CanToNextStep.
            SuspendOff();
            ImportJoinPhotoDataSynchSuspender.RestartDataSync();
            _canToNextStep = true;
            ImportContainer.ToNextStep();
        }
    }
}
