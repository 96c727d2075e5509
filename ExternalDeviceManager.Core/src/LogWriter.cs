/*
 * Appends log text to one file without making callers wait on disk writes. WriteLog only queues
 * the text under a lock. A BackgroundWorker started by the constructor takes the whole queue about
 * once a second, writes each entry as a line and flushes. When the Windows Forms application
 * exits, the worker is cancelled, its end is awaited, and whatever is still queued is written out.
 * The worker's completion handler writes any remaining entries and disposes the file writer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace ExternalDeviceManager.Core
{
    public class LogWriter
    {
        /// <summary>
        /// The path must be non-empty. Its directory is created if needed, and the file is opened
        /// for appending, so earlier content is kept.
        /// </summary>
        public LogWriter(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            LogPath = path;
            Application.ApplicationExit += Application_ApplicationExit;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            _writer = new StreamWriter(path, true);
            _writeWorker.WorkerSupportsCancellation = true;
            _writeWorker.DoWork += _writeWorker_DoWork;
            _writeWorker.RunWorkerCompleted += _writeWorker_RunWorkerCompleted;
            _writeWorker.RunWorkerAsync();
        }

        public string LogPath { get; private set; }
        private readonly BackgroundWorker _writeWorker = new BackgroundWorker();
        private readonly object _lockHelper = new object();
        private readonly Queue<string> _waittingLogsQueue = new Queue<string>();
        private readonly StreamWriter _writer;
        private readonly ManualResetEvent _workerStopped = new ManualResetEvent(false);


        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                _writeWorker.CancelAsync();
                // Blocks until the worker's finally block signals. This can take about a second,
                // because the worker checks for cancellation only between sleeps.
                _workerStopped.WaitOne();
                lock (_lockHelper)
                {
                    foreach (var log in _waittingLogsQueue)
                    {
                        _writer.WriteLine(log);
                    }
                    _waittingLogsQueue.Clear();
                    _writer.Flush();
                }
            }
            catch
            {

            }
        }
        private void _writeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                lock (_lockHelper)
                {
                    foreach (var log in _waittingLogsQueue)
                    {
                        _writer.WriteLine(log);
                    }
                    _writer.Flush();
                    _writer.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog("写入日志文件" + LogPath + "出错！", ex);
            }
        }

        private void _writeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Cancellation is seen only at the top of each pass, after the one-second sleep. A
                // failure while writing one batch is printed to the console and the loop goes on,
                // but that batch has already left the queue.
                while (!_writeWorker.CancellationPending)
                {
                    List<string> logs = null;
                    try
                    {
                        if (TryGetWaittingLogs(out logs))
                        {
                            foreach (var log in logs)
                            {
                                _writer.WriteLine(log);
                            }
                            _writer.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(string.Format("写入内容[{0}]到日志文件{1}出错！", logs != null ? string.Join("||", logs.ToArray()) : "", LogPath), ex);
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("写入日志文件" + LogPath + "出错！", ex);
            }
            finally
            {
                // Set in finally so the exit handler's wait ends even if the loop fails.
                _workerStopped.Set();
            }
        }

        private bool TryGetWaittingLogs(out List<string> logs)
        {
            logs = new List<string>();
            // Waits at most 500 ms for the lock. On timeout it returns false with an empty list,
            // and the entries stay queued for the next pass. Copying and clearing the queue under
            // the lock keeps the worker's file writes outside it.
            if (Monitor.TryEnter(_lockHelper, 500))
            {
                try
                {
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
            }

            return false;
        }

        public void WriteLog(string log)
        {
            if (!string.IsNullOrEmpty(log))
            {
                lock (_lockHelper)
                {
                    _waittingLogsQueue.Enqueue(log);
                }
            }
        }
    }
}
