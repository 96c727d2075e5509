/*
 * Shows a live camera feed under a face-shaped mask and, on a repeating timer, crops the newest
 * frame and runs it through face detection, identification and a face sign-in, then displays the
 * person who signed in. The camera's NewFrame handler keeps a clone of the latest frame in a field
 * guarded by a lock. A WinForms timer tick stops the timer and starts a BackgroundWorker, and the
 * worker's completion handler hides the result panel and restarts the timer, so recognition passes
 * never overlap. Starting the player suspends other automatic recognition under a per-instance
 * key, and stopping it lifts that suspension.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AForge.Controls;
using AForge.Video.DirectShow;
using SignIn.Common;
using SignIn.Components.Properties;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.FaceIdentify;
using SignIn.FaceIdentify.Extensions;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using SignIn.Presenters;
using SignIn.ViewInterfaces;

namespace SignIn.Components.UserRegion.SignInRegion
{
    public partial class UcFaceCompare : UcBase
    {
        #region Fiels

        /// <summary>
        /// Bounds that the video is fitted into. OnResize replaces them with panelMain's size, so
        /// these starting numbers only matter before the first resize.
        /// </summary>
        private int _maxWidth = 1024;
        private int _maxHeight = 556;
        private bool _cutout = false;

        /// <summary>
        /// 视频输入设备
        /// </summary>
        private readonly VideoCaptureDevice _videoSource;

        /// <summary>
        /// 视频输入设备的最大视频格式
        /// </summary>
        private readonly VideoCapabilities _maxVideoCapabilities;

        /// <summary>
        /// 一定时间内开始拍照
        /// </summary>
        private System.Windows.Forms.Timer timerPhoto;
        /// <summary>
        /// Milliseconds between the end of one recognition pass and the start of the next. The
        /// constructor overwrites this value from configuration.
        /// </summary>
        private int Interval = 2000;

        /// <summary>
        /// Identifies this instance's suspension, both when it is set by SuspendOnByMessage and
        /// when it is lifted by SuspendOff.
        /// </summary>
        private readonly string _suspenedKey;
        private const int DesignLeft = 0; //视频绘图区域起始位置
        private const int DesignTop = 0; //视频绘图区域起始位置
        private float _aspectRatio; //实际视频宽高比
        private float _showSizeRatio; //绘图控件宽高比
        Bitmap maskBitmap;
        /// <summary>
        /// Milliseconds a successful result stays on screen: the worker sleeps this long, and the
        /// timer interval is set to it.
        /// </summary>
        private const int WaitInterval = 4000;

        /// <summary>
        /// 摄像头画面图像
        /// </summary>
        private Bitmap _sourceBitmap;
        /// <summary>
        /// Guards _sourceBitmap between the camera thread, which replaces the frame, and the
        /// worker, which crops it.
        /// </summary>
        private readonly object _frameLock = new object();
        private readonly SignInPresenter _presenter;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        #endregion

        #region Constructor

        public UcFaceCompare(ISignInView pSignInView)
        {
            InitializeComponent();
            // FaceCompareSecond is read as whole seconds, so "3" gives 3000 ms. A null or empty
            // setting keeps 2000 ms.
            Interval = !string.IsNullOrEmpty(SignIn.Framework.Builtin.Application.FaceCompareSecond) ?int.Parse(SignIn.Framework.Builtin.Application.FaceCompareSecond) * 1000 : 2000;
            _presenter = new SignInPresenter(pSignInView);

            FilterInfoCollection videoInputDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (videoInputDevices.Count > 0)
            {
                var currentInputDeviceIndexId = ApplicationFramework.CurrentParameter.SystemSetting.InputVideoDeviceIndexId;
                // A saved device index that is not below the number of attached cameras falls back
                // to the first device.
                if (currentInputDeviceIndexId >= videoInputDevices.Count)
                {
                    currentInputDeviceIndexId = 0;
                }

                _videoSource = new VideoCaptureDevice(videoInputDevices[currentInputDeviceIndexId].MonikerString);
                // Takes the largest capability at most 640 pixels wide, breaking width ties by
                // height: from 320x240, 640x360 and 640x480 it picks 640x480. If none qualifies
                // the result is null, and ResetVideoSizeAndLocation then leaves the player's size
                // alone.
                _maxVideoCapabilities = _videoSource.VideoCapabilities
                    .Where(p => p.FrameSize.Width <= 640)
                    .OrderByDescending(p => p.FrameSize.Width).ThenByDescending(p => p.FrameSize.Height)
                    .FirstOrDefault();
                _videoSource.VideoResolution = _maxVideoCapabilities;
                //创建后台静默线程去获取视频内容进行人脸签到
                backgroundWorker = new System.ComponentModel.BackgroundWorker();
                backgroundWorker.DoWork += backgroundWorker_DoWork;
                backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                // Lets CloseForm and Dispose call CancelAsync, and RunWorkerCompleted checks
                // CancellationPending before restarting the timer.
                backgroundWorker.WorkerSupportsCancellation = true;

                //定时拍照
                this.timerPhoto = new System.Windows.Forms.Timer();
                this.timerPhoto.Tick += timerPhoto_Tick;
                this.timerPhoto.Interval = Interval;
                this.timerPhoto.Enabled = true;
                //用于禁用其它自动识别流程的标识
                _suspenedKey = Guid.NewGuid().ToString();
                //显示面具
                maskBitmap = new Bitmap(Resources.FaceMask);

            }
            else
            {
                throw new SignInBaseException(SR.GetResource("没有找到视频输入设备！"), null);
            }

        }

        /// <summary>
        /// Runs after every DoWork return, early or not: hides the result panel and starts the next
        /// countdown, unless the control is closing.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // CancellationPending becomes true once CloseForm or Dispose has called CancelAsync,
            // so a closing control does not restart the timer.
            if (this.IsDisposed || this.Disposing || backgroundWorker.CancellationPending)
            {
                return;
            }
            this.panelResult.Visible = false;
            timerPhoto.Start();
        }

        #endregion

        #region General Event

        private void UcFaceCompare_Load(object sender, EventArgs e)
        {
            // Fits the player to the current bounds before the camera starts.
            ResetVideoSizeAndLocation();
            ShowPhotograph();
        }

        private void ResetVideoSizeAndLocation()
        {
            if (_maxVideoCapabilities != null)
            {
                Size pSize = GetShowSize(_maxVideoCapabilities.FrameSize);
                this.videoSourcePlayer.Size = pSize;
                // Centres the fitted player. A 741x556 size inside 1024x556 bounds lands at (141,
                // 0).
                this.videoSourcePlayer.Location = new Point((_maxWidth - pSize.Width) / 2, (_maxHeight - pSize.Height) / 2);
            }
        }

        /// <summary>
        /// Fits a frame into _maxWidth x _maxHeight while keeping its aspect ratio, and stores that
        /// ratio in _aspectRatio. A frame wider than the bounds' ratio fills the width; any other
        /// frame fills the height. For example, 640x480 has a ratio of 1.33, below 1024/556 = 1.84,
        /// so it gets 556 high and (int)(556 * 1.33) = 741 wide.
        /// </summary>
        private Size GetShowSize(Size pVideoSize)
        {
            _aspectRatio = (float)pVideoSize.Width / pVideoSize.Height;
            if (_aspectRatio >= (float)_maxWidth / _maxHeight)
            {
                float height = _maxWidth / _aspectRatio;
                return new Size(_maxWidth, (int)height);
            }
            else
            {
                return new Size((int)(_maxHeight * _aspectRatio), _maxHeight);
            }
        }

        private void ShowPhotograph()
        {
            StartPlayer();
            this.videoSourcePlayer.Visible = true;
            this.Refresh();
        }

        private void StartPlayer()
        {
            this.videoSourcePlayer.VideoSource = _videoSource;
            this.videoSourcePlayer.Start();
            timerPhoto.Start();
            //当前开启了人脸识别流程，禁用其它所有自动识别流
            ApplicationFramework.SuspendOnByMessage(_suspenedKey, SR.GetResource("当前正在进行人脸识别签到，请先停止处理再进行其它操作！"));
        }

        private void StopPlayer()
        {
            // CloseForm and Dispose both reach this method, and the player may already have been
            // disposed by the time the second call arrives.
            if (this.videoSourcePlayer != null && !this.videoSourcePlayer.IsDisposed)
            {
                // Waits for the capture thread to end before Stop, so the camera is released
                // before the suspension is lifted.
                this.videoSourcePlayer.SignalToStop();
                this.videoSourcePlayer.WaitForStop();
                this.videoSourcePlayer.Stop();
            }
            timerPhoto?.Stop();
            //移除启动的所有禁用的状态，允许处理外部请求
            ApplicationFramework.SuspendOff(_suspenedKey);
        }

        /// <summary>
        /// Runs on the camera thread. The frame is cloned because the player reuses image. The
        /// previous copy is disposed under the lock, so a crop already running in the worker
        /// finishes before the bitmap it reads goes away.
        /// </summary>
        private void videoSourcePlayer_NewFrame(object sender, ref Bitmap image)
        {
            var frame = (Bitmap)image.Clone();
            lock (_frameLock)
            {
                _sourceBitmap?.Dispose();
                _sourceBitmap = frame;
            }

        }

        /// <summary>
        /// Logs any failure so that base.Dispose still runs. base.Dispose then calls Dispose(bool),
        /// which repeats the stop sequence against the guards in StopPlayer.
        /// </summary>
        public void CloseForm()
        {
            try
            {
                StopPlayer();
                this.videoSourcePlayer.Dispose();
                timerPhoto.Dispose();
                backgroundWorker.CancelAsync();
                backgroundWorker.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            base.Dispose();
        }
        #endregion

        #region IndexFormControl Event

        private void btnGoBack_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        #endregion

        #region timerPhoto OnTicked

        private void timerPhoto_Tick(object sender, EventArgs e)
        {
            // Stopping the timer before starting the worker keeps ticks from piling up, and
            // RunWorkerCompleted restarts it. A tick that arrives while a pass is still running is
            // skipped.
            if (!backgroundWorker.IsBusy)
            {
                timerPhoto.Stop();
                backgroundWorker.RunWorkerAsync();
            }
        }

        #endregion

        public CLSpot CurrentEntity { get; set; }
        public CLSpot CurrentSpot { get; }

        public bool SendToExtScreen { get; set; }
        public bool NeedAutoAndCardInfo { get; set; }
        public bool CanReciveExternalData { get; set; }
        public SignInWithCodeResult SignInResult { get; set; }
        /// <summary>
        /// Has no setter and is not assigned in this class, so the frequency check in DoWork
        /// receives its default value.
        /// </summary>
        public SignInDirection Direction { get; }

        /// <summary>
        /// 后台线程的主程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Resets the result view to its waiting state on the UI thread before each pass. The
            // panel itself stays hidden until a face is detected.
            DoInvoke(() =>
            {
                picHead.Image = null;
                labelName.Text = String.Empty;
                labelSignInCode.Text = String.Empty;
                labelWelcome.Visible = true;
                labelSuccess.Visible = false;
                panelResult.Visible = false;

            });

            //1、根据照片剪裁人脸
            Bitmap faceBitmap;
            // FaceCut clones the frame inside the lock. It returns null before the first frame has
            // arrived.
            lock (_frameLock)
            {
                faceBitmap = FaceCut(_sourceBitmap);
            }

            // A missing current event or missing frame ends the pass quietly, and
            // RunWorkerCompleted still restarts the timer.
            if ((ApplicationFramework.CurrentEvent == null)
                || faceBitmap == null)
            {
                return;
            }
            var eventId = ApplicationFramework.CurrentEvent.EventId.ToString();
            //2、检测图片中是否存在人脸
            var detectResult = FaceApiProxy.DetectFaceImg(eventId, faceBitmap);
            // A failed call or an empty face list ends the pass without showing the result panel.
            if (!detectResult.IsSuccessed || detectResult.Data == null || detectResult.Data.Count <= 0)
            {
                return;
            }

            DoInvoke(() =>
            {
               // Shown only once a face has been found, so the waiting text is visible while
               // identification runs.
               panelResult.Visible = true;
            });

            //3、数据验证
            var faceIdentifyResult = FaceApiProxy.FaceIdentify(eventId, faceBitmap, 0.2f, 5);
            // An unsuccessful or empty identification result ends the pass, and the panel is
            // hidden again on completion.
            if (!faceIdentifyResult.IsSuccessed ||
                faceIdentifyResult.Data == null ||
                faceIdentifyResult.Data.Count <= 0)
            {
                return;
            }

            // Confidence is kept as a percentage, so a setting of 80 is passed as 0.8.
            var result = faceIdentifyResult.Data.GetBestMatchIdentifyResult(Framework.Builtin.Confidence / 100f);
            if (result == null)
            {
                return;
            }
            // Uses the highest-confidence candidate. A missing PersonId, or a refusal by the
            // frequency controller for this person and Direction, stops the pass before any
            // sign-in is made.
            var candidate =
                result.Candidates.OrderByDescending(t => t.Confidence).First();
            //4、人员验证
            if (string.IsNullOrEmpty(candidate.PersonId) ||
                        !SignIn.Framework.Helper.LanService.SignInFrequencyController.Handler.CanRecived(candidate.PersonId, Direction))
            {
                return;
            }

            //5、签到业务
            var signInResult = _presenter.DoFaceSignIn(candidate.PersonId, true);
            // A null result or an empty user list shows nothing further.
            if (signInResult != null && signInResult.UserList.Count > 0)
            {
                // The over-limit code with users returned means no check-ins are left; the main form shows
                // the warning and no person is displayed.
                if (signInResult.MessageCode == MessageCodeType.CanSignInJoinsCounterOverLimited)
                {
                    //说明签到数量达到上限
                    if (SignIn.Framework.ApplicationFramework.FormMain != null)
                    {
                        (ApplicationFramework.FormMain as FrmMain).ShowCanSignInCountIsEmpty();
                    }
                }
                else
                {



                    // Invoke needs a window handle, so without one both the display and the wait
                    // are skipped.
                    if (IsHandleCreated)
                    {
                        DoInvoke(() =>
                        {
                            labelSuccess.Visible = true;
                            labelWelcome.Visible = false;
                            // Loads the first user's photo and cuts it to a circle as wide as
                            // picHead.
                            picHead.Image = ConvertToPixelImage(new Bitmap(signInResult.UserList[0].GetPhotoFullPath()), picHead.Width);
                            labelName.Text = SR.GetResource("姓名：") + signInResult.UserList[0].RealName;
                            labelSignInCode.Text = SR.GetResource("签到码：") + signInResult.UserList[0].SignInCode;
                            // Later passes are then spaced WaitInterval apart. Nothing in this
                            // class sets the interval back to Interval.
                            timerPhoto.Interval = WaitInterval;
                        });
                        // Sleeping keeps the worker busy, so the completion handler, which hides
                        // the panel, only runs after the result has been on screen for
                        // WaitInterval.
                        Thread.Sleep(WaitInterval);
                    }

                }
            }
        }

        /// <summary>
        /// 将指定大小的照片转换为圆形头像
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private Bitmap ConvertToPixelImage(Bitmap bitmap, int width)
        {
            // Scales the image to width x width, then makes each pixel outside the inscribed
            // circle fully transparent. With width 300 the radius is 150: pixel (0,0) has a
            // squared distance of 45000, which is over 22500, so it is cleared, while (150,10) has
            // 19600 and is kept.
            var size = new Size(width, width);
            var showimage = new Bitmap(bitmap, size);
            var radius = width / 2;
            for (var y = 0; y < width; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    if ((x - radius) * (x - radius) + (y - radius) * (y - radius) > radius * radius)
                    {
                        showimage.SetPixel(x, y, Color.FromArgb(0, 0xff, 0xff, 0xff));
                    }
                }
            }
            // Also paints the circle and a light grey outline straight onto the control's surface
            // at (radius, radius). That drawing is not kept and disappears on the next repaint;
            // only the returned bitmap carries the cut-out.
            var gtarget = this.CreateGraphics();
            gtarget.SmoothingMode = SmoothingMode.AntiAlias;
            gtarget.DrawImage(showimage, new Point(radius, radius));
            gtarget.DrawEllipse(new Pen(Color.LightGray), radius, radius, width, width);
            gtarget.Dispose();
            return showimage;
        }
        /// <summary>
        /// Follows the same stop sequence as CloseForm. Exceptions are logged so that components
        /// and the base class are still disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                StopPlayer();
                this.videoSourcePlayer.Dispose();
                timerPhoto.Dispose();
                backgroundWorker.CancelAsync();
                backgroundWorker.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Under Mono the base constructor's font autoscale resizes the control before InitializeComponent has made the panel.
            if (this.panelMain == null) return;
            // panelMain's size becomes the fitting bounds, and the player is re-fitted and
            // re-centred inside it.
            _maxWidth = this.panelMain.Width;
            _maxHeight = this.panelMain.Height;
            this.ResetVideoSizeAndLocation();
        }

        private void videoSourcePlayer_Paint(object sender, PaintEventArgs e)
        {
            // Stretches the mask over the clip bounds after each paint. When only part of the
            // player is invalidated, the clip is smaller and the mask is scaled to that area.
            int width = (int)e.Graphics.ClipBounds.Width;
            int height = (int)e.Graphics.ClipBounds.Height;
            e.Graphics.DrawImage(maskBitmap, 0, 0, width, height);

        }
        /// <summary>
        /// 摄像的人脸前置剪裁
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private Bitmap FaceCut(Bitmap image)
        {
            if (image == null)
            {
                return null;
            }
            // Crops a clone so the shared frame is left unchanged.
            var bitmap = (Bitmap)image.Clone();

            //以画面中心裁剪出边长为宽度一半的7/8的正方形
            var width = bitmap.Width;
            var height = bitmap.Height;
            // For a 640x480 frame, squareSize = 320 - 40 = 280, X = 320 - 140 = 180 and Y = 240 -
            // 140 = 100, which gives a 280x280 square centred in the frame.
            var squareSize = width / 2;
            squareSize -= (squareSize / 8);
            var positonX = (int)((width / 2.0) - squareSize / 2.0);
            var positonY = (int)((height / 2.0) - (squareSize / 2.0));
            return (Bitmap)ImageHelper.Cut(bitmap, positonX, positonY, squareSize, squareSize);

        }

        /// <summary>
        /// 在界面线程上执行操作
        /// </summary>
        /// <param name="action"></param>
        private void DoInvoke(Action action)
        {
            // Invoke blocks the worker until the action has run on the UI thread. Any exception,
            // for example one from a disposed control, is caught and dropped, so the worker
            // carries on.
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    action();
                }));
            }
            catch (Exception)
            {
            }
        }
        #region UI Code
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelAll;
        private VideoSourcePlayer videoSourcePlayer;
        private Panel panelMain;
        private Panel panelResult;
        private Label labelSignInCode;
        private Label labelName;
        private PictureBox picHead;
        private Label labelWelcome;
        private Label labelSuccess;
        /// <summary>
        /// panelResult is added before panelMain and tableLayoutPanelAll, so it sits at the front
        /// of the z-order, above the video.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.videoSourcePlayer = new AForge.Controls.VideoSourcePlayer();
            this.labelSuccess = new System.Windows.Forms.Label();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.picHead = new System.Windows.Forms.PictureBox();
            this.labelSignInCode = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.panelResult = new System.Windows.Forms.Panel();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).BeginInit();
            this.panelResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(800, 600);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Controls.Add(this.videoSourcePlayer);
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(800, 600);
            this.panelMain.TabIndex = 1;
            // 
            // videoSourcePlayer
            // 
            this.videoSourcePlayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.videoSourcePlayer.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.videoSourcePlayer.Location = new System.Drawing.Point(0, 0);
            this.videoSourcePlayer.Margin = new System.Windows.Forms.Padding(0);
            this.videoSourcePlayer.Name = "videoSourcePlayer";
            this.videoSourcePlayer.Size = new System.Drawing.Size(800, 600);
            this.videoSourcePlayer.TabIndex = 0;
            this.videoSourcePlayer.Text = "videoSourcePlayer";
            this.videoSourcePlayer.VideoSource = null;
            this.videoSourcePlayer.NewFrame += new AForge.Controls.VideoSourcePlayer.NewFrameHandler(this.videoSourcePlayer_NewFrame);
            this.videoSourcePlayer.Paint += new System.Windows.Forms.PaintEventHandler(this.videoSourcePlayer_Paint);
            // 
            // labelSuccess
            // 
            this.labelSuccess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSuccess.AutoSize = true;
            this.labelSuccess.Font = new System.Drawing.Font("宋体", 40F);
            this.labelSuccess.Location = new System.Drawing.Point(280, 463);
            this.labelSuccess.Name = "labelSuccess";
            this.labelSuccess.Size = new System.Drawing.Size(239, 54);
            this.labelSuccess.TabIndex = 6;
            this.labelSuccess.Text = SignIn.Framework.Resource.SR.GetResource("签到成功");
            this.labelSuccess.AccessibleName = "签到成功";
            this.labelSuccess.Visible = false;
            // 
            // labelWelcome
            // 
            this.labelWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWelcome.AutoSize = true;
            this.labelWelcome.Font = new System.Drawing.Font("宋体", 50F, System.Drawing.FontStyle.Bold);
            this.labelWelcome.Location = new System.Drawing.Point(118, 150);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(610, 67);
            this.labelWelcome.TabIndex = 5;
            this.labelWelcome.Text = SignIn.Framework.Resource.SR.GetResource("识别中，请稍后...");
            this.labelWelcome.AccessibleName = "识别中，请稍后...";
            // 
            // picHead
            // 
            this.picHead.Location = new System.Drawing.Point(263, 29);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(300, 300);
            this.picHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHead.TabIndex = 4;
            this.picHead.TabStop = false;
            // 
            // labelSignInCode
            // 
            this.labelSignInCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSignInCode.AutoSize = true;
            this.labelSignInCode.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSignInCode.Location = new System.Drawing.Point(327, 412);
            this.labelSignInCode.Name = "labelSignInCode";
            this.labelSignInCode.Size = new System.Drawing.Size(82, 24);
            this.labelSignInCode.TabIndex = 3;
            this.labelSignInCode.Text = SignIn.Framework.Resource.SR.GetResource("签到码");
            this.labelSignInCode.AccessibleName = "签到码";
            // 
            // labelName
            // 
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("宋体", 18F);
            this.labelName.Location = new System.Drawing.Point(327, 367);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(58, 24);
            this.labelName.TabIndex = 1;
            this.labelName.Text = SignIn.Framework.Resource.SR.GetResource("姓名");
            this.labelName.AccessibleName = "姓名";
            // 
            // panelResult
            // 
            this.panelResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelResult.Controls.Add(this.labelSuccess);
            this.panelResult.Controls.Add(this.labelWelcome);
            this.panelResult.Controls.Add(this.picHead);
            this.panelResult.Controls.Add(this.labelSignInCode);
            this.panelResult.Controls.Add(this.labelName);
            this.panelResult.Location = new System.Drawing.Point(0, 0);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(800, 600);
            this.panelResult.TabIndex = 1;
            this.panelResult.Visible = false;
            // 
            // UcFaceCompare
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelResult);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcFaceCompare";
            this.Size = new System.Drawing.Size(800, 600);
            this.Load += new System.EventHandler(this.UcFaceCompare_Load);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).EndInit();
            this.panelResult.ResumeLayout(false);
            this.panelResult.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
