/*
 * Turns each completed differential data synchronization into a text block appended to a per-day
 * log file. The handler takes the event's result and passes it to one shared LogRecorder instance.
 * That instance queues the result and starts a background worker if the worker is idle. The worker
 * drains the queue and writes each result as a header, an upload section, a download section and a
 * separator. It stops after 50 consecutive empty polls, and the next Record call restarts it.
 */
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Resource;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;

namespace SignIn.Plugin.DataSynchronizeLogger
{
    [ExtendEventHandlerSourceKey("DiffDataSynchronizeCompleted")]
    public class DataSynchronizeCompletedEventHandler : IExtendEventHandler
    {
        #region IExtendEventHandler 成员

        public void DoHandler(EventArgs args)
        {
            // Arguments of any other type, or null, fail the as-cast and are ignored without
            // logging.
            var e = args as Framework.EventArgs.DataSynchronizeCompletedEventArgs;
            if (e != null)
            {
                LogRecorder.Record(e.Result);
            }
        }

        #endregion
    }

    /// <summary>
    /// 有关数据同步的日志记录器
    /// </summary>
    internal class LogRecorder
    {
        /// <summary>
        /// One format string is used for every timestamp, so all entries share the same time
        /// layout.
        /// </summary>
        private static readonly string DateTimeFormter = Framework.Builtin.DefaultValueConstants.DebugDateTimeStringFormater;
        /// <summary>
        /// This is an unbounded queue shared between Record callers and the worker thread. No
        /// member calls CompleteAdding, so IsCompleted stays false and the loop exits only through
        /// the empty-poll limit.
        /// </summary>
        private readonly BlockingCollection<DataSyncResult> _waittingCollection = new BlockingCollection<DataSyncResult>();
        private readonly BackgroundWorker _recordWorker = new BackgroundWorker();
        private LogRecorder()
        {
            // The handler is attached once, and every later RunWorkerAsync call reuses it.
            _recordWorker.DoWork += new DoWorkEventHandler(_recordWorker_DoWork);
        }

        /// <summary>
        /// Counts consecutive failed TryTake calls and is reset to zero whenever an item is taken.
        /// </summary>
        private int _emptyCount = 0;
        private const int MaxEmptyCount = 50; //若50次数组为空，则退出

        /// <summary>
        /// TryTake without a timeout returns at once. When the queue empties, the next 50
        /// iterations each fail, _emptyCount reaches 50 and the loop breaks, so a later Record call
        /// must start the worker again.
        /// </summary>
        private void _recordWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //持续取数据进行操作
            while (_waittingCollection.IsCompleted == false)
            {
                DataSyncResult result;
                if (_waittingCollection.TryTake(out result))
                {
                    _emptyCount = 0;
                    WriteLogToTxt(result);
                }
                else
                {
                    _emptyCount++;
                    if (_emptyCount >= MaxEmptyCount)
                    {
                        break;
                    }
                }
            }
        }

        #region 写Log

        /// <summary>
        /// This is the day the current writer was opened for. Its default value, DateTime.MinValue,
        /// makes the first GetLogWriter call open a file.
        /// </summary>
        private DateTime _logStartDate;
        private StreamWriter _logWriter;

        private void WriteLogToTxt(DataSyncResult result)
        {
            try
            {
                // GetLogWriter may switch to a new day's file before these lines are written.
                StreamWriter writer = GetLogWriter();

                // Null-conditional access lets an entry be written with blank fields when no user,
                // event or device is set. In that case the device text becomes "()".
                string currentUser = Framework.ApplicationFramework.CurrentUser?.LoginId;
                long? roomId = Framework.ApplicationFramework.CurrentEvent?.EventId;
                string deviceName = Framework.ApplicationFramework.CurrentDevice?.DeviceCode + "(" + Framework.ApplicationFramework.CurrentDevice?.DeviceName + ")";
                writer.WriteLine(string.Format(SR.GetResource("来源：[{0}]  记录时间：[{1}]  账号：[{2}]  会议Id：[{3}]  设备：{4}"), result.FromOperation, DateTime.Now.ToString(DateTimeFormter), currentUser,roomId, deviceName));
                writer.WriteLine(string.Format(SR.GetResource("同步开始时间：[{0}]   结束时间：[{1}]"), result.StartTime.ToString(DateTimeFormter), result.EndTime.ToString(DateTimeFormter)));

                writer.WriteLine(string.Format(SR.GetResource("待上传数据-->>参会者修改记录数：[{0}]  签到记录数：[{1}]  打印记录数：[{2}]  参会者离线付款记录数：[{3}]")
                                            , result.NeedUploadJoinModifyLogCount, result.NeedUploadScanLogCount
                                            , result.NeedUploadPrintLogCount, result.NeedUploadOfflinePayLogCount));

                string toUploadLog = BuildUploadLog(result);
                writer.WriteLine(toUploadLog);

                string toDownLog = BuildDownloadLog(result);
                writer.WriteLine(toDownLog);

                writer.WriteLine("-----------------------------------------------------------------");
                writer.WriteLine(" ");

                // Flushing after each entry puts the record on disk while the writer stays open
                // for later entries.
                writer.Flush();
            }
            catch (Exception ex)
            {
                // Any failure, including failing to open the file, is logged and swallowed so the
                // worker loop keeps running.
                Logger.Error(ex);
            }
        }

        private string BuildUploadLog(DataSyncResult result)
        {
            // Success takes precedence, then "failed" if an upload was attempted, otherwise "not
            // executed".
            string status = result.UploadSuccessed ? SR.GetResource("成功") : result.HasUpload ? SR.GetResource("失败") : SR.GetResource("未执行");

            StringBuilder builder = new StringBuilder();
            // Append adds no newline, so the start and end time line continues on the status line.
            builder.Append("上传状态：[" + status + "]  ");

            if (result.HasUpload)
            {
                DataResult uploadResult = result.UploadResult;
                builder.AppendLine(string.Format(SR.GetResource("开始时间：[{0}]  结束时间：[{1}] "), uploadResult.StartTime.ToString(DateTimeFormter), uploadResult.EndTime.ToString(DateTimeFormter)));
                // The second number counts distinct JoinUuid values. For example, three modify
                // logs for two attendees print [3] and [2]. A null list prints an empty first
                // value and 0.
                builder.AppendLine(string.Format(SR.GetResource("    参会者修改记录数：[{0}]    合并参会者记录数：[{1}]"), uploadResult.JoinModifyLogs?.Count, uploadResult.JoinModifyLogs?.GroupBy(t=>t.JoinUuid).Count() ?? 0));
                // A null list prints empty brackets, because the null-conditional Count yields
                // null.
                builder.AppendLine(string.Format(SR.GetResource("    签到记录数：      [{0}]"), uploadResult.ScanLogs?.Count));
                builder.AppendLine(string.Format(SR.GetResource("    打印记录数：      [{0}]"), uploadResult.PrintCardLogs?.Count));
                builder.AppendLine(string.Format(SR.GetResource("    线下付款记录数：  [{0}]"), uploadResult.JoinOfflinePayLogs?.Count));
                builder.AppendLine(string.Format(SR.GetResource("    联系人记录数：    [{0}]"), uploadResult.JoinContacts?.Count));

                if (uploadResult.IsSuccessed == false)
                {
                    builder.AppendLine(SR.GetResource("失败信息：") + uploadResult.LastError);
                }
            }

            return builder.ToString();
        }

        private string BuildDownloadLog(DataSyncResult result)
        {
            string status = result.DownloadSuccessed ? SR.GetResource("成功") : result.HasDownload ? SR.GetResource("失败") : SR.GetResource("未执行");

            StringBuilder downLog = new StringBuilder();
            downLog.Append("下载状态：[" + status + "]  ");

            if (result.HasDownload)
            {
                DataResult downloadResult = result.DownloadResult;
                downLog.AppendLine(string.Format(SR.GetResource("开始时间：[{0}]  结束时间：[{1}] "), downloadResult.StartTime.ToString(DateTimeFormter), downloadResult.EndTime.ToString(DateTimeFormter)));
                // Joins are split on IsDeleted: entries not deleted are counted as new, and
                // deleted ones as removed.
                downLog.AppendLine(string.Format(SR.GetResource("    新参会者记录数：[{0}]  删除参会者记录数：[{1}]")
                                        , downloadResult.Joins?.Count(t => !t.IsDeleted)
                                        , downloadResult.Joins?.Count(t => t.IsDeleted)));
                downLog.AppendLine(string.Format(SR.GetResource("    新签到记录数：  [{0}]"), downloadResult.ScanLogs?.Count));
                downLog.AppendLine(string.Format(SR.GetResource("    新打印记录数：  [{0}]"), downloadResult.PrintCardLogs?.Count));
                downLog.AppendLine(string.Format(SR.GetResource("    新联系人记录数：[{0}]"), downloadResult.JoinContacts?.Count));

                if (downloadResult.IsSuccessed == false)
                {
                    downLog.AppendLine(SR.GetResource("失败信息：") + downloadResult.LastError);
                }
            }

            return downLog.ToString();
        }

        /// <summary>
        /// 获取日志的写
        /// </summary>
        /// <returns></returns>
        private StreamWriter GetLogWriter()
        {
            // Only dates are compared, so one writer is reused all day and rolls over at the first
            // entry after midnight.
            if (_logStartDate.Date != DateTime.Now.Date) //如果离开始写的天数不一样，则重新写文件
            {
                if (_logWriter != null)
                {
                    // Pending text for the previous day is flushed before the field is replaced.
                    _logWriter.Flush();
                }
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                // The name is "DataSynch" followed by an eight-digit year, month and day, plus
                // ".log".
                string fileName = "DataSynch" + DateTime.Now.ToString("yyyyMMdd") + ".log";
                string logPath = Path.Combine(dir, fileName);

                // The true argument opens the file in append mode, so a restart on the same day
                // adds to the existing file.
                _logWriter = new StreamWriter(logPath, true);
                _logStartDate = DateTime.Now.Date;
            }
            return _logWriter;
        }

        #endregion

        /// <summary>
        /// 添加结果进入等待队列
        /// </summary>
        /// <param name="result"></param>
        private void AddToWaitCollection(DataSyncResult result)
        {
            if (result != null)
            {
                int i = 0;
                do
                {
                    // Up to three attempts are made, and the result is dropped if all of them
                    // fail.
                    if (_waittingCollection.TryAdd(result))
                        break;
                    i++;
                }
                while (i < 3);

                // The worker starts only if it is idle. A running worker picks the new item up
                // from the queue.
                if (_recordWorker.IsBusy == false)
                {
                    _recordWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// One instance is created at type initialization, and every Record call shares its queue,
        /// worker and writer.
        /// </summary>
        private static readonly LogRecorder Recorder = new LogRecorder(); //静态单例
        /// <summary>
        /// 记录Log
        /// </summary>
        /// <param name="result"></param>
        public static void Record(DataSyncResult result)
        {
            // Null results are ignored inside AddToWaitCollection.
            Recorder.AddToWaitCollection(result);
        }
    }
}
