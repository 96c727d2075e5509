/*
 * Manages one external program by process name. On construction it attaches to an already running
 * process of that name, or prepares a new Process from ProcessInfo's file name and arguments.
 * Start launches the program only when nothing is attached or the attached process has exited,
 * replacing an exited Process with a fresh one from CreateProcess. Each Process it holds has
 * Process_Exited on its Exited event, re-raised as ProcessExited with the ProcessInfo. Failures in
 * Start and Stop are stored in LastException and reported through ProcessException instead of
 * being thrown.
 */
using System;
using System.Diagnostics;

namespace SignIn.Common
{
    /// <summary>
    /// 进程操作类，封装进程启动、停止、状态等功能
    /// </summary>
    /// <example>
    /// <code>
    ///  //通过计划任务方式启动exe程序
    ///  private void MonitorProcess(object schedule)
    ///  {
    ///      string name = schedule as string;
    ///      ProcessInfo processInfo = configs[name];
    ///      try
    ///      {
    ///          ProcessDo content = new ProcessDo(processInfo);
    ///          content.ProcessExited += new EventHandler&lt;ProcessEventArgs&gt;(content_ProcessExited);
    ///          content.ProcessException += new EventHandler&lt;ProcessEventArgs&gt;(content_ProcessException);
    ///          content.Start();
    ///      }
    ///      catch (Exception ex)
    ///      {
    ///          Log.Error(ex.Message + ex.StackTrace);
    ///      }
    ///  }
    /// </code>
    /// </example>
    public class ProcessDo
    {
        /// <summary>
        /// 操作的进程对象
        /// </summary>
        private Process _process;
        /// <summary>
        /// The ProcessInfo given to the constructor, reused by CreateProcess and placed in every
        /// ProcessEventArgs raised.
        /// </summary>
        private ProcessInfo _info;
        /// <summary>
        /// 进程对象是否已关联到系统进程
        /// </summary>
        private bool _associated;

        /// <summary>
        /// 进程的退出事件
        /// </summary>
        public event EventHandler<ProcessEventArgs> ProcessExited;
        /// <summary>
        /// 进程执行过程中异常事件
        /// </summary>
        public event EventHandler<ProcessEventArgs> ProcessException;
        /// <summary>
        /// 最后一次异常对象
        /// </summary>
        public Exception LastException { get; set; }
        /// <summary>
        /// 进程是否已经退出
        /// </summary>
        public bool HasExited
        {
            // Reads the held Process directly. For a Process that was created but not yet started,
            // Process.HasExited throws InvalidOperationException.
            get
            {
                return this._process.HasExited;
            }
        }

        /// <summary>
        /// 创建一个进程操作对象
        /// </summary>
        /// <param name="info">要启动的进程参数</param>
        public ProcessDo(ProcessInfo info)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this._info = info;
            // FindProcess takes the first process with that name, so with several instances
            // running, the wrapper attaches to whichever GetProcessesByName lists first.
            _process = FindProcess(info.ProcessName);
            _associated = _process != null;
            //未启动时，创建一个进程对象
            if (_process == null)
            {
                // With UseShellExecute false, FileName is started directly rather than through the
                // shell.
                _process = new Process()
                {
                    StartInfo = 
                    {
                        UseShellExecute = false,
                        FileName = info.FileName,
                        Arguments = info.Arguments
                    }

                };
            }
            //先取消注册，防止反复注册
            _process.Exited -= new EventHandler(Process_Exited);
            _process.Exited += new EventHandler(Process_Exited);
            // Exited fires only when EnableRaisingEvents is true, so this is needed for
            // ProcessExited to be raised at all.
            _process.EnableRaisingEvents = true;
        }

        /// <summary>
        /// 按启动参数创建一个新的进程对象
        /// </summary>
        /// <returns></returns>
        private Process CreateProcess()
        {
            Process process = new Process()
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    FileName = _info.FileName,
                    Arguments = _info.Arguments
                },
                EnableRaisingEvents = true
            };
            // Restarted processes also get the handler, so ProcessExited keeps firing after each
            // restart.
            process.Exited += new EventHandler(Process_Exited);
            return process;
        }

        /// <summary>
        /// 系统进程退出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Process_Exited(object sender, System.EventArgs e)
        {
            //系统进程退出时触发
            if (ProcessExited != null)
            {
                // Process raises Exited on a thread-pool thread when no SynchronizingObject is
                // set, as here, so WinForms subscribers must marshal to the UI thread.
                ProcessExited(this, new ProcessEventArgs(_info));
            }
        }

        public void Start()
        {
            try
            {
                // Nothing happens while an attached process is still running, so repeated Start
                // calls launch no duplicates. On the first Start of a constructor-made Process,
                // _associated is false and that Process is started as is. After an exit, the old
                // Process is unhooked and replaced by a new one from CreateProcess before
                // starting.
                if (!_associated || _process.HasExited)
                {
                    if (_associated)
                    {
                        _process.Exited -= new EventHandler(Process_Exited);
                        _process = CreateProcess();
                    }
                    _process.Start();
                    _associated = true;
                }
            }
            catch (Exception ex)
            {
                // Start failures, such as a file that cannot be found, are not rethrown.
                // Subscribers receive them through ProcessException, whose args carry
                // LastException.
                LastException = ex;
                this.Process_Exception(null, null);
            }
        }

        public void Stop()
        {
            try
            {
                // An already exited process is left alone. Kill does not wait for the program to
                // end, and Close releases the Process object's resources.
                if (!_process.HasExited)
                {
                    _process.Kill();
                    _process.Close();
                }
            }
            catch (Exception ex)
            {
                LastException = ex;
                this.Process_Exception(null, null);
            }
        }

        /// <summary>
        /// 系统进程异常退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Process_Exception(object sender, System.EventArgs e)
        {
            // LastException is read when the event is raised, so the args carry the exception
            // stored just before. The sender is always this wrapper.
            if (ProcessException != null)
            {
                ProcessException(this, new ProcessEventArgs(_info, this.LastException));
            }
        }

        /// <summary>
        /// 获取进程对象
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static Process FindProcess(string processName)
        {
            // Names are matched without the .exe extension. No match returns null, which the
            // constructor treats as not running.
            Process[] processes = Process.GetProcessesByName(processName);

            if (processes != null && processes.Length > 0)
            {
                return processes[0];
            }

            return null;
        }
    }
}
