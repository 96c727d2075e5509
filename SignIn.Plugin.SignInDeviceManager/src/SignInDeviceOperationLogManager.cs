/*
 * Collects device operation logs and sends them to a server in the background. Each public save
 * method builds a log through CreateNewLog, fills in the event, spot and status fields, and passes
 * it to DoSendToWaitList. DoSendToWaitList enqueues the log under a lock on the shared instance
 * and starts the background worker if it is idle. The worker drains the queue in whole batches
 * every half second and sends each log through the model chosen at construction. It stops after a
 * long run of empty polls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Resource;
using SignIn.Lan;
using SignIn.Remote;
using SignIn.Remote.Interface;
using Newtonsoft.Json;

namespace SignIn.Plugin.SignInDeviceManager
{
    internal class SignInDeviceOperationLogManager
    {

        #region Static Members

        /// <summary>
        /// The single instance used by the handlers. The queue code also locks on this object, so
        /// the queue and the empty counter are only touched under this lock.
        /// </summary>
        internal static readonly SignInDeviceOperationLogManager Default = new SignInDeviceOperationLogManager();

        #endregion

        #region Members

        /// <summary>
        /// Pairs the suspend message shown while a batch is sent with the call that clears it.
        /// </summary>
        private const string SuspendOnKey = "SignInDeviceOperationLog~!@@!~";

        /// <summary>
        /// Chosen once in the constructor: the LAN model for LAN clients, otherwise the remote
        /// model. Every send goes through it.
        /// </summary>
        private readonly ISignInDeviceOperationLogRemoteModel _remoteModel;
        private readonly BackgroundWorker _saveWorker = new BackgroundWorker();
        /// <summary>
        /// Logs waiting to be sent. DoSendToWaitList fills it, and the worker empties it one whole
        /// batch at a time.
        /// </summary>
        private readonly Queue<SignInDeviceOperationLog> _waitLogs = new Queue<SignInDeviceOperationLog>();
        private int _emptyCount = 0;
        /// <summary>
        /// With the 500 ms sleep between polls, 200 consecutive empty polls means the worker exits
        /// after roughly 100 seconds without new logs.
        /// </summary>
        private const int MaxEmptyCount = 200;
 
        #endregion

        #region Constructors

        /// <summary>
        /// Reads IsLanClient once, when Default is created, so a later change of that setting does
        /// not switch the model.
        /// </summary>
        private SignInDeviceOperationLogManager()
        {
            if (ApplicationFramework.CurrentParameter.IsLanClient)
            {
                _remoteModel = new SignInDeviceOperationLogLanModel();
            }
            else
            {
                _remoteModel = new SignInDeviceOperationLogRemoteModel();
            }
            _saveWorker.DoWork += _saveWorker_DoWork;
        }

        #endregion

        #region Event Handlers

        private void _saveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!e.Cancel)
            {
                var logs = new List<SignInDeviceOperationLog>();
                // Copying and clearing inside the lock means logs enqueued while a batch is being
                // sent land in the next batch. They are neither lost nor sent twice.
                lock (Default)
                {
                    if (_waitLogs.Any())
                    {
                        logs.AddRange(_waitLogs.ToArray());
                        _waitLogs.Clear();
                        // Any batch resets the count, so only consecutive empty polls count toward
                        // stopping.
                        _emptyCount = 0;
                    }
                    else
                    {
                        _emptyCount += 1;
                        // Leaving the loop ends DoWork, so the worker is no longer busy and the
                        // next enqueue starts it again.
                        if(_emptyCount >= MaxEmptyCount) break;
                    }
                }
                if (logs.Any())
                {
                    // The message stays up for the whole batch. A failed send is caught inside
                    // DoSaveLogToServer, so the loop goes on to the next log and SuspendOff is
                    // still reached.
                    ApplicationFramework.SuspendOnByMessage(SuspendOnKey, SR.GetResource("正在发送设备操作记录..."));
                    foreach (var log in logs)
                    {
                        DoSaveLogToServer(log);
                    }
                    ApplicationFramework.SuspendOff(SuspendOnKey);
                }
                // Pause between polls. It also sets the pace of the idle count.
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Sends one log and prints a one-line console trace. On failure the log is written to the
        /// error log as JSON; it is not retried or put back in the queue.
        /// </summary>
        private void DoSaveLogToServer(SignInDeviceOperationLog log)
        {
            var sb = new StringBuilder();
            sb.Append(string.Format(SR.GetResource("[{2}][SaveLogToServer]SessionId：[{1}] 保存设备操作日志，日志类型：[{0}]，"), SignInDeviceOperationLog.GetOperationStatusName(log.Status),log.SessionId,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")));
            try
            {
                _remoteModel.AddOrUpdate(log);
                sb.Append("[成功]");
            }
            catch (Exception ex)
            {
                sb.Append("[失败]，" + ex);
                Logger.Error<SignInDeviceOperationLogManager>(string.Format(SR.GetResource("保存操作日志【{0}】失败！"), JsonConvert.SerializeObject(log)), ex);
            }
            finally
            {
                // Runs on success and failure alike, so every attempt prints its trace with both
                // start and end times.
                sb.Append(" 记录时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                Console.WriteLine(sb);
            }
        }

        /// <summary>
        /// Null logs are dropped. The worker is started only when it is not busy, because
        /// RunWorkerAsync throws on a busy BackgroundWorker.
        /// </summary>
        private void DoSendToWaitList(SignInDeviceOperationLog log)
        {
            if (log != null)
            {
                lock (Default)
                {
                    _waitLogs.Enqueue(log);
                    if (!_saveWorker.IsBusy)
                    {
                        _saveWorker.RunWorkerAsync();
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the fields every log shares. Device code and name come from the current device, or
        /// from the machine's MAC address and computer name when there is none.
        /// </summary>
        private SignInDeviceOperationLog CreateNewLog(string sessionId)
        {
            var log = new SignInDeviceOperationLog
                {
                    DeviceType = SignInEventDevice.EventDeviceType.SignInDevice,
                    EventDeviceCode = ApplicationFramework.CurrentDevice != null
                                          ? ApplicationFramework.CurrentDevice.DeviceCode
                                          : WorkStationInfo.CurrentStationInfo.MacAddress,
                    EventDeviceName = ApplicationFramework.CurrentDevice != null
                                          ? ApplicationFramework.CurrentDevice.DeviceName
                                          : WorkStationInfo.CurrentStationInfo.ComputerName,
                    SessionId = sessionId
                };
            //临时会议、离线、离场切换成临时会议
            if (ApplicationFramework.CurrentUser == null || ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                // With no user, or the built-in spot online user, the contact details come from
                // the active spot if there is one. Such a log is never marked admin.
                if (ApplicationFramework.ActivedSpot != null)
                {
                    log.Mobile = ApplicationFramework.ActivedSpot.Mobile;
                    log.Name = ApplicationFramework.ActivedSpot.Names;
                    log.AccountId = ApplicationFramework.CurrentUser != null ? ApplicationFramework.CurrentUser.LoginId : "";
                }
                log.IsAdmin = false;
            }
            else
            {
                // For a signed-in user, the account and contact come from the user. The log counts
                // as admin only when this is not a LAN client.
                log.AccountId = ApplicationFramework.CurrentUser.UserId.ToString();
                log.Mobile = ApplicationFramework.CurrentUser.LoginUser != null ? ApplicationFramework.CurrentUser.LoginUser.Mobile : "";
                log.Name = ApplicationFramework.CurrentUser.LoginUser != null
                               ? ApplicationFramework.CurrentUser.LoginUser.RealName
                               : "";
                log.IsAdmin = !ApplicationFramework.CurrentParameter.IsLanClient;
            }
            // LAN clients record the workstation's first IP address as the login name. Others use
            // the user's login id, or an empty string when there is no user.
            log.LoginName = ApplicationFramework.CurrentParameter.IsLanClient ? WorkStationInfo.CurrentStationInfo.IpAddress.FirstOrDefault() : (ApplicationFramework.CurrentUser != null ? ApplicationFramework.CurrentUser.LoginId : "");
            return log;
        }

        #endregion

        #region Public Methods

        /// <param name="sessionId">生成一次操作SessionId值传进来的参数</param>
        public void SaveEnterSpotLog(CLSpot spot,string sessionId)
        {
            // A null spot queues nothing.
            if (spot != null)
            {
                var log = CreateNewLog(sessionId);
                log.EventId = spot.EventId;
                log.SpotId = spot.SpotId;
                log.Status = SignInDeviceOperationLog.OperationStatus.EnterSpot;
                DoSendToWaitList(log);
            }
        }

        /// <param name="sessionId">生成一次操作SessionId值传进来的参数</param>
        public void SaveExitSpotLog(CLSpot spot,string sessionId)
        {
            if (spot != null)
            {
                var log = CreateNewLog(sessionId);
                log.EventId = spot.EventId;
                log.SpotId = spot.SpotId;
                // The exit record also carries the spot title.
                log.SpotName = spot.Title;
                log.Status = SignInDeviceOperationLog.OperationStatus.ExitSpot;
                DoSendToWaitList(log);
            }
        }

        /// <param name="sessionId">生成一次操作SessionId值传进来的参数</param>
        public void SaveEnterEventLog(CLEvent e,string sessionId)
        {
            // A null event queues nothing. Event logs set only the event id and leave the spot
            // fields unset.
            if (e != null)
            {
                var log = CreateNewLog(sessionId);
                log.EventId = e.EventId;
                log.Status = SignInDeviceOperationLog.OperationStatus.EnterEvent;
                DoSendToWaitList(log);
            }
        }

        /// <param name="sessionId">生成一次操作SessionId值传进来的参数</param>
        public void SaveExitEventLog(CLEvent e, string sessionId)
        {
            if (e != null)
            {
                var log = CreateNewLog(sessionId);
                log.EventId = e.EventId;
                log.Status = SignInDeviceOperationLog.OperationStatus.ExitEvent;
                DoSendToWaitList(log);
            }
        }

        /// <param name="sessionId">生成一次操作SessionId值传进来的参数</param>
        public void SaveChangeToOnlineLog(string sessionId, int signInJoinCount,int scanLogCount)
        {
            // Event and spot come from the current application state, not from arguments. Each is
            // set only when present.
            var log = CreateNewLog(sessionId);
            if (ApplicationFramework.CurrentEvent != null)
            {
                log.EventId = ApplicationFramework.CurrentEvent.EventId;
            }
            if (ApplicationFramework.ActivedSpot != null)
            {
                log.SpotId = ApplicationFramework.ActivedSpot.SpotId;
                log.SpotName = ApplicationFramework.ActivedSpot.Title;
                // The counts are stored only when a spot is active; otherwise those fields keep
                // their defaults.
                log.JoinCount = signInJoinCount;
                log.SignInCount = scanLogCount;
            }
            log.Status = SignInDeviceOperationLog.OperationStatus.ChangeToOnline;
            DoSendToWaitList(log);
        }

        /// <param name="sessionId">生成一次操作SessionId值传进来的参数</param>
        public void SaveChangeToOfflineLog(string sessionId)
        {
            // Filled like the online log, but without the counts.
            var log = CreateNewLog(sessionId);
            if (ApplicationFramework.CurrentEvent != null)
            {
                log.EventId = ApplicationFramework.CurrentEvent.EventId;
            }
            if (ApplicationFramework.ActivedSpot != null)
            {
                log.SpotId = ApplicationFramework.ActivedSpot.SpotId;
                log.SpotName = ApplicationFramework.ActivedSpot.Title;
            }
            log.Status = SignInDeviceOperationLog.OperationStatus.ChangeToOffline;
            DoSendToWaitList(log);
        }

        #endregion
    }
}
