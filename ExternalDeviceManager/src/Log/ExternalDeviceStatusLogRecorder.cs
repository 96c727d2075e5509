/*
 * Collects device status log entries from any thread into a locked in-memory queue and sends them
 * in batches to a service from a background worker. The single instance, DefaultRecorder, is built
 * when the type is first used. Its constructor hooks application exit, starts the worker loop and
 * creates the session id that every entry from the CreateNewLog family carries. Record enqueues
 * under _lockHelper. About once a second the worker drains the whole queue under the same lock and
 * passes the batch to QDServiceHelper.SaveExtDeviceLogs. On exit the worker is asked to cancel,
 * and its completion handler sends whatever is still queued.
 */
namespace ExternalDeviceManager.Log
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Core;
    using Readers.RollerGate;
    using Services;
    using SignIn.Entity;
    using SignIn.Entity.ExternalDevice;
    using SignIn.Framework;
    using SignIn.Framework.Extensions;
    using SignIn.Framework.Helper.LanService;
    using SignIn.Framework.Resource;
    using LogLevel = SignIn.Entity.ExternalDevice.LogLevel;
    using Newtonsoft.Json;

    /// <summary>
    /// 外部设备状态日志保存器
    /// </summary>
    public class ExternalDeviceStatusLogRecorder
    {
        /// <summary>
        /// Gets the session id.
        /// </summary>
        private static string SessionId { get; set; }

        /// <summary>
        /// The _lock helper.
        /// </summary>
        private readonly object _lockHelper = new object();

        /// <summary>
        /// 等待保存的队列
        /// </summary>
        private readonly Queue<ExternalDeviceStatusLog> _waittingLogsQueue = new Queue<ExternalDeviceStatusLog>();

        /// <summary>
        /// 保存日志的工作组件
        /// </summary>
        private readonly BackgroundWorker _saveLogWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        /// <summary>
        /// 外部设备状态日志保存器的构造函数
        /// </summary>
        private ExternalDeviceStatusLogRecorder()
        {
            // 应用程序退出时触发
            Application.ApplicationExit += Application_ApplicationExit;

            // CancelAsync in Application_ApplicationExit needs cancellation support enabled,
            // because BackgroundWorker throws InvalidOperationException without it.
            _saveLogWorker.WorkerSupportsCancellation = true;
            _saveLogWorker.DoWork += _saveLogWorker_DoWork;
            _saveLogWorker.RunWorkerCompleted += _saveLogWorker_RunWorkerCompleted;
            // The worker starts inside the private constructor, so it runs for the rest of the
            // process as soon as DefaultRecorder is initialised.
            _saveLogWorker.RunWorkerAsync();

            // The constructor is private and runs only for DefaultRecorder, so one GUID is made
            // per process run and groups every entry of that run.
            SessionId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 保存日志的工作
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        private void _saveLogWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cancellation is checked once per pass, so the loop can end up to one sleep plus one
            // save call after CancelAsync is requested.
            while (!_saveLogWorker.CancellationPending)
            {
                try
                {
                    List<ExternalDeviceStatusLog> logs;
                    // A false result means either the lock wait timed out or the queue was empty;
                    // in both cases this pass saves nothing.
                    if (TryGetWaitSaveLogs(out logs))
                    {
                        SaveLogs(logs);
                    }
                }
                catch (Exception ex)
                {
                    // A batch that throws here has already been cleared from the queue, so it is
                    // logged and not sent again; the loop keeps running.
                    Logger.WriteLog(SR.GetResource("写入设备状态信息到数据库出错！"), ex);
                }
                finally
                {
                    // Sleeping in finally paces the loop even after an exception, and entries
                    // recorded during the second are sent together in the next batch.
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// The save logs.
        /// </summary>
        /// <param name="logs">The logs.</param>
        private void SaveLogs(List<ExternalDeviceStatusLog> logs)
        {
            var result = QDServiceHelper.SaveExtDeviceLogs(logs);
            // A service result with success false is only written to the local log; the entries
            // are not put back in the queue.
            if (!result.success)
            {
                Logger.WriteLog(SR.GetResource("写入设备状态信息到数据库出错！") + result.msg);
            }
        }

        /// <summary>
        /// 尝试获取将要保存的数据
        /// </summary>
        /// <param name="logs">保存的日志</param>
        /// <returns>true 表示成功</returns>
        private bool TryGetWaitSaveLogs(out List<ExternalDeviceStatusLog> logs)
        {
            logs = new List<ExternalDeviceStatusLog>();
            // Waits at most 500 ms for the lock, then returns false with an empty list so the
            // worker simply tries again on its next pass.
            if (!Monitor.TryEnter(_lockHelper, 500))
            {
                return false;
            }

            try
            {
                // Copying and clearing both happen while the lock is held. An entry that Record
                // adds at the same moment therefore lands either in this batch or in the next one.
                if (_waittingLogsQueue.Any())
                {
                    logs = _waittingLogsQueue.ToList();
                    _waittingLogsQueue.Clear();
                    return true;
                }
            }
            finally
            {
                Monitor.Exit(_lockHelper);
            }

            return false;
        }

        /// <summary>
        /// The _save log worker_ run worker completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void _saveLogWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs after DoWork has returned. It sends entries recorded after the last drain,
            // such as one recorded 0.2 s after a drain and just before exit.
            SaveLogs(_waittingLogsQueue.ToList());
            _waittingLogsQueue.Clear();
        }

        /// <summary>
        /// 程序结束事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">参数</param>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // This only requests the stop and does not wait. The final flush happens later in
                // _saveLogWorker_RunWorkerCompleted.
                _saveLogWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="log">The log.</param>
        public void Record(ExternalDeviceStatusLog log)
        {
            // Null entries are ignored without any message.
            if (log != null)
            {
                lock (_lockHelper)
                {
                    _waittingLogsQueue.Enqueue(log);
                }
            }
        }

        public static ExternalDeviceStatusLog CreateNewLog(AbstrctExternalReader reader, string message = "", Exception ex = null)
        {
            // With a null reader the entry carries only workstation data, the message and the
            // exception details.
            ExternalDeviceStatusLog log = CreateNewLog(message, ex);

            if (reader != null)
            {
                log.DeviceName = reader.DeviceName;
                log.DeviceTypeName = reader.DeviceType.GetTypeName();
                log.DeviceInfo = reader.Descrption;
            }

            return log;
        }

        public static ExternalDeviceStatusLog CreateNewLog(string message = "", Exception ex = null)
        {
            // string.Empty + ex yields an empty string when ex is null and ex.ToString()
            // otherwise. The level follows the same rule: Error when an exception is given, Debug
            // when it is not.
            return new ExternalDeviceStatusLog
            {
                SessionId = SessionId,
                ComputerIpAdress = string.Join(";", WorkStationInfo.CurrentStationInfo.IpAddress.ToArray<String>()),
                ComputerMacAdress = WorkStationInfo.CurrentStationInfo.MacAddress,
                ComputerName = WorkStationInfo.CurrentStationInfo.ComputerName,
                ComputerOsVersion = WorkStationInfo.CurrentStationInfo.OsVersion.ToString(),
                Message = message,
                ErrorMessage = string.Empty + ex,
                RecordDateTime = DateTime.Now,
                LogLevel = ex == null ? LogLevel.Debug : LogLevel.Error,
            };
        }

        public static ExternalDeviceStatusLog CreateNewSignInLog(AbstrctExternalReader reader, RecordData data, SignInWithCodeResult signInResult, string message = "", Exception ex = null)
        {
            // Record data replaces the creation time with the time of the record. Only a
            // DirectionRecordData also supplies a direction.
            ExternalDeviceStatusLog log = CreateNewLog(reader, message, ex);

            if (data !=null)
            {
                log.RecordDateTime = data.RecordDateTime;
                log.RecordId = data.RecordId;
                log.Source = data.Source;
                var directionRecord = data as DirectionRecordData;
                if (directionRecord != null)
                {
                    log.Direction = directionRecord.Direction;
                }
            }

            if (signInResult != null)
            {
                log.EventId = signInResult.EventId;
                log.SpotId = signInResult.SpotId;
                // A sign-in counts as successful only when IsSuccess is true and
                // IsSignInSuccessCompleted also returns true.
                log.IsSignInSuccessed = signInResult.IsSuccess && signInResult.IsSignInSuccessCompleted();
                log.CanScan = signInResult.CanScan;
                // This is an exact text match on the result message, so any other wording leaves
                // the flag false.
                log.IsFailedByIntervalToShort = signInResult.Message == "频率太快";
                // Any sign-in result sets Info. That replaces the Error level chosen earlier, for
                // example when both an exception and a result are passed.
                log.LogLevel = LogLevel.Info;
            }

            return log;
        }

        public static ExternalDeviceStatusLog CreateNewSignInLog(AbstrctExternalReader reader, RecivedTcpMessageData data, SignInWithCodeResult signInResult, string message = "", Exception ex = null)
        {
            ExternalDeviceStatusLog log = CreateNewLog(reader, message, ex);

            if (data != null)
            {
                log.RecordDateTime = data.DateTime;
                // The card number becomes the record id, and the whole TCP message, serialised to
                // JSON, is stored as the source.
                log.RecordId = data.CardNo.ToString();
                log.Source = JsonConvert.SerializeObject(data);
                log.Direction = data.Direction;
            }

            if (signInResult != null)
            {
                log.EventId = signInResult.EventId;
                log.SpotId = signInResult.SpotId;
                log.IsSignInSuccessed = signInResult.IsSuccess && signInResult.IsSignInSuccessCompleted();
                log.CanScan = signInResult.CanScan;
                log.IsFailedByIntervalToShort = signInResult.Message == "频率太快";
                log.LogLevel = LogLevel.Info;
            }

            return log;
        }


        public static ExternalDeviceStatusLog CreatNewLog(string message, Services.ActionResult result, Exception ex = null)
        {
            ExternalDeviceStatusLog log = CreateNewLog(message, ex);
            // The remark depends only on result.Successed; result is dereferenced without a null
            // check.
            log.Remark = result.Successed ? SR.GetResource("操作成功！") : SR.GetResource("操作失败！");
            return log;

        }
        
        /// <summary>
        /// 默认的记录仪
        /// </summary>
        public static readonly ExternalDeviceStatusLogRecorder DefaultRecorder = new ExternalDeviceStatusLogRecorder();
    }
}
