/*
 * Startup splash that loads the event's data on a BackgroundWorker before the main screen runs.
 * OnLoad starts the worker. DoWork fetches the event, scan logs, attendees, spots and the active
 * spot's count through QDServiceHelper, and reports each step as text that ProgressChanged appends
 * to the text box. The loaded data goes to DefaultSignInHandler: ChangeActiveSpot first, then
 * InitData. On success the form closes with OK. On failure it waits for Esc, which closes it with
 * Abort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Framework.Helper.LanService;

namespace SignIn.ExternalScreen
{
    public partial class FrmStartup : Form
    {
        readonly BackgroundWorker _startWorker;

        public FrmStartup()
        {
            InitializeComponent();

            _startWorker = new BackgroundWorker();
            // Must be true, or the ReportProgress calls in DoWork throw InvalidOperationException.
            _startWorker.WorkerReportsProgress = true;

            _startWorker.DoWork += _startWorker_DoWork;
            _startWorker.RunWorkerCompleted += _startWorker_RunWorkerCompleted;
            _startWorker.ProgressChanged += _startWorker_ProgressChanged;
        }

        /// <summary>
        /// Raised on the UI thread because the worker is started from OnLoad, so touching
        /// tbProgress here needs no Invoke; UserState is the message string.
        /// </summary>
        void _startWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            tbProgress.AppendText(" >> " + e.UserState + "\r\n");
        }

        /// <summary>
        /// Runs off the UI thread. The outer catch turns every failure into e.Result, so
        /// RunWorkerCompleted detects errors through Result rather than e.Error.
        /// </summary>
        void _startWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("正在初始化..."));

                _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("正在下载会议数据..."));
                CLEvent myEvent = QDServiceHelper.GetEvent(Configs.EventId);
                if (myEvent != null)
                {
                    // The server may return an event whose id differs from the configured one. All
                    // later calls use the returned id, for example 7 instead of a configured 5.
                    if (Configs.EventId != myEvent.EventId)
                    {
                        Configs.EventId = myEvent.EventId;
                    }

                    _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("正在下载签到记录数据..."));
                    var scanLogs = QDServiceHelper.GetScanLogList(Configs.EventId);
                    List<CLScanLog> signInRecords = new List<CLScanLog>();
                    // A null or unsuccessful response only yields an empty list; only a null event
                    // aborts startup.
                    if (scanLogs != null && scanLogs.success)
                    {
                        signInRecords = scanLogs.data ?? new List<CLScanLog>();
                    }

                    _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("正在下载参会者数据..."));
                    var joinList = QDServiceHelper.GetJoinList(Configs.EventId, null);
                    List<CLEventUserJoin> internalMembers = new List<CLEventUserJoin>();
                    if (joinList != null && joinList.success)
                    {
                        internalMembers = joinList.data ?? new List<CLEventUserJoin>();
                    }

                    _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("正在下载签到点信息..."));
                    var spotList = new List<CLSpot>();
                    var spots = QDServiceHelper.GetSpotList(Configs.EventId);
                    if (spots != null && spots.success)
                    {
                        spotList = spots.data ?? new List<CLSpot>();
                    }

                    _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("正在检测活跃签到点信息..."));
                    var actSpot = QDServiceHelper.GetActivedSpot(Configs.EventId);
                    // Stays true unless the server statistics contain the expected key, in which
                    // case the local count is skipped.
                    bool needLocalCount = true;
                    if (actSpot != null)
                    {
                        _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("正在获取签到人数信息..."));
                        int signInCount = 0;
                        try
                        {
                            var statis = QDServiceHelper.GetStatis(actSpot.EventId,
                                actSpot.SpotId, 0, "");
                            if (statis != null)
                            {
                                // Sign-in spots read the "signIn" entry; other spot types read
                                // "mycount".
                                if (actSpot.SpotType == Common.Enums.HYEnum.ScanSpotType.SignIn)
                                {
                                    if (statis.ContainsKey("signIn"))
                                    {
                                        signInCount = (int)statis["signIn"];
                                        needLocalCount = false;
                                    }
                                }
                                else
                                {
                                    if (statis.ContainsKey("mycount"))
                                    {
                                        signInCount = (int)statis["mycount"];
                                        needLocalCount = false;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A server statistics failure is reported but not fatal, because
                            // needLocalCount is still true and the local count is tried next.
                            _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("读取服务器签到人数数据错误：") + ex);
                        }

                        if (needLocalCount)
                        {
                            try
                            {
                                // Sign-in spots pass spot id 0L; other spot types pass their own
                                // SpotId.
                                var localCount = QDServiceHelper.GetSpotSignInCount(actSpot.EventId,
                                    actSpot.SpotType == Common.Enums.HYEnum.ScanSpotType.SignIn ? 0L : actSpot.SpotId);
                                // When the call is unsuccessful, signInCount stays 0 and is still
                                // passed on.
                                if (localCount.success)
                                {
                                    signInCount = (int)localCount.data;
                                }
                            }
                            catch (Exception ex)
                            {
                                _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("读取本地签到人数数据错误：") + ex);
                                // The rethrow makes a local count failure fatal: it reaches the
                                // outer catch and startup stops.
                                throw;
                            }
                        }

                        // Called only when an active spot exists, and always before InitData.
                        SignInHandler.DefaultSignInHandler.Instance.ChangeActiveSpot(actSpot, signInCount, 0, false);
                    }

                    // The lists may be empty if their downloads failed.
                    SignInHandler.DefaultSignInHandler.Instance.InitData(myEvent, signInRecords, internalMembers, spotList);

                    _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("初始化完成..."));
                }
                else
                {
                    // A missing event goes through the outer catch like any other failure.
                    throw new Exception(Framework.Resource.SR.GetResource("获取会议数据失败..."));
                }
            }
            catch (Exception ex)
            {
                _startWorker.ReportProgress(0, Framework.Resource.SR.GetResource("错误：") + ex);
                // Storing the exception is the signal RunWorkerCompleted checks.
                e.Result = ex;
            }
        }

        void _startWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null && e.Result is Exception)
            {
                // The form stays open on failure; only the Esc handler on tbProgress closes it,
                // which is why it gets focus.
                tbProgress.AppendText(" >> " + Framework.Resource.SR.GetResource("按【Esc】键退出程序...\r\n"));
                tbProgress.Focus();
            }
            else
            {
                // Setting DialogResult closes the splash and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // RunWorkerAsync throws if the worker is already running, so it is started only when
            // idle.
            if (!_startWorker.IsBusy)
            {
                _startWorker.RunWorkerAsync();
            }
        }

        void tbProgress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Abort tells the caller that startup failed and the user chose to quit.
                DialogResult = DialogResult.Abort;
            }
        }
    }
}
