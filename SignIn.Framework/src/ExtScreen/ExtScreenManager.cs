/*
 * Starts, stops and restarts external screen client processes, and keeps one record per registered
 * screen in a dictionary keyed by the screen's Id, guarded by one lock in every registry method.
 * Each record wraps a single Process object built from the screen's path and arguments and reuses
 * it for every start. The manager forwards each record's start and exit events as the framework
 * notifications "ExtScreenOpened" and "ExtScreenClosed". Stopping kills the whole process tree
 * found through WMI, and the exit event then says whether the exit followed a Stop. Lookups pick a
 * registered screen by type in a fixed precedence.
 */
using System;
using SignIn.Common;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace SignIn.Framework.ExtScreen
{
    /// <summary>
    /// 外接屏管理器
    /// </summary>
    public class ExtScreenManager
    {
        /// <summary>
        /// 单例
        /// </summary>
        public static readonly ExtScreenManager Instance = new ExtScreenManager();

        /// <summary>
        /// 外接屏进程字典
        /// </summary>
        private readonly Dictionary<string, ScreenProcessInfo> _extScreens = new Dictionary<string, ScreenProcessInfo>();

        /// <summary>
        /// Pairs one ExtScreenInfo with a Process object that is created once here and started
        /// again on each Start, so Id, StartTime and HasExited describe the latest run.
        /// </summary>
        private class ScreenProcessInfo
        {
            /// <summary>
            /// Lets the exit handler tell a Stop-initiated exit from any other. Stop clears it, and
            /// the handler sets it back to true after raising ProcessExited, so the next run starts
            /// out counting exits as unexpected.
            /// </summary>
            private bool _isUnexpected;

            /// <summary>
            /// 构造方法
            /// </summary>
            /// <param name="screen">外接屏描述对象</param>
            public ScreenProcessInfo(ExtScreenInfo screen)
            {
                if (screen == null)
                    throw new ArgumentNullException("screen");

                _isUnexpected = true;

                Screen = screen;
                // EnableRaisingEvents must be true for Process.Exited to fire; without it Running
                // would never return to false and no close notification would be sent.
                Process =
                    new Process
                        {
                            StartInfo = Helper.SystemHelper.GetExeStartInfo(screen.ScreenAppFullPath, screen.StartArguments),
                            EnableRaisingEvents = true,
                        };
                Process.Exited += Process_Exited;
            }

            /// <summary>
            /// Runs when the process ends, including after a kill from Stop; Running is cleared
            /// before subscribers are told, so they see the record as stopped.
            /// </summary>
            private void Process_Exited(object sender, System.EventArgs e)
            {
                Running = false;
                if (ProcessExited != null)
                    ProcessExited(this, new ScreenProcessEventArgs(Screen, _isUnexpected));
                _isUnexpected = true;
            }

            /// <summary>
            /// 外接屏描述对象
            /// </summary>
            public ExtScreenInfo Screen { get; private set; }

            /// <summary>
            /// 客户端界面进程
            /// </summary>
            public Process Process { get; private set; }

            /// <summary>
            /// 进程开始运行的时间
            /// </summary>
            public DateTime RunTime { get; private set; }

            /// <summary>
            /// 是否正在运行
            /// </summary>
            public bool Running { get; private set; }

            /// <summary>
            /// 最后抛出的异常
            /// </summary>
            public Exception LastError { get; private set; }

            /// <summary>
            /// 开启外接屏运行
            /// </summary>
            public void Start()
            {
                // BeforeStartProcess runs before the launch. AfterStartProcess and ProcessStarted
                // run only when Process.Start reports a new process. Any exception, from a
                // callback or from the launch, is logged, kept in LastError and rethrown to the
                // caller.
                try
                {
                    if (Screen.BeforeStartProcess != null)
                        Screen.BeforeStartProcess();

                    Running = Process.Start();

                    if (Running)
                    {
                        RunTime = Process.StartTime;

                        if (Screen.AfterStartProcess != null)
                            Screen.AfterStartProcess();

                        if (ProcessStarted != null)
                            ProcessStarted(this, new ScreenProcessEventArgs(Screen));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    LastError = ex;
                    throw;
                }
            }

            /// <summary>
            /// 停止外接屏运行
            /// </summary>
            public void Stop()
            {
                try
                {
                    // Does nothing when the record is not running, for example after a failed
                    // start. The flag is cleared before the kill, so the resulting Exited event
                    // reports IsUnexpected as false.
                    if (Running)
                    {
                        _isUnexpected = false;

                        // KillProcessAndChildren logs its own errors and does not rethrow them, so
                        // the catch below only sees failures from reading the process's state.
                        if (Process != null && !Process.HasExited)
                            ExtScreenManager.Instance.KillProcessAndChildren(Process.Id);
                    }
                }
                catch (Exception ex)
                {
                    LastError = ex;
                    Logger.Error(ex);
                    throw;
                }
            }

            /// <summary>
            /// 重启外接屏
            /// </summary>
            public void Restart()
            {
                // Stop does not wait for the process to exit, so Restart waits for the old
                // process and its Exited event before starting again.
                var wasRunning = Running;
                Stop();
                if (wasRunning)
                    Process.WaitForExit();
                Start();
            }

            /// <summary>
            /// 进程退出时发生
            /// </summary>
            public event EventHandler<ScreenProcessEventArgs> ProcessExited;

            /// <summary>
            /// 进程开始时发生
            /// </summary>
            public event EventHandler<ScreenProcessEventArgs> ProcessStarted;
        }

        /// <summary>
        /// Private, so Instance is the only manager and every screen record lives in its one
        /// dictionary.
        /// </summary>
        private ExtScreenManager()
        {

        }

        /// <summary>
        /// 注册并启动外接屏程序
        /// </summary>
        /// <param name="screen">外接屏</param>
        public void RegistExtScreen(ExtScreenInfo screen)
        {
            if (screen == null)
                throw new ArgumentNullException("screen");

            // The lock stays held through Start or Restart, including the screen's callbacks and
            // Restart's wait for the old process, so other manager calls block until they finish.
            lock (_extScreens)
            {
                // A screen already registered under this Id is restarted rather than added twice;
                // the stored record's info is used, not the object passed in.
                if (_extScreens.ContainsKey(screen.Id))
                {
                    _extScreens[screen.Id].Restart();
                    return;
                }
                var pi = new ScreenProcessInfo(screen);
                pi.ProcessExited += procss_ProcessExited;
                pi.ProcessStarted += procss_ProcessStarted;
                // The record is added before Start, so a screen whose start throws stays
                // registered with Running false and LastError set.
                _extScreens.Add(screen.Id, pi);

                pi.Start();
            }
        }

        /// <summary>
        /// 注销并停止外接屏程序
        /// </summary>
        /// <param name="screen">外接屏描述对象</param>
        public void UnRegistExtScreen(ExtScreenInfo screen)
        {
            lock (_extScreens)
            {
                // An unknown Id is ignored. If Stop throws, the Remove below is skipped and the
                // record stays registered.
                if (_extScreens.ContainsKey(screen.Id))
                {
                    _extScreens[screen.Id].Stop();
                    _extScreens.Remove(screen.Id);
                }
            }
        }

        /// <summary>
        /// 清楚全部外接屏
        /// </summary>
        public void ClearExtScreen()
        {
            lock (_extScreens)
            {
                // Stops records one by one; an exception from one Stop leaves the later ones
                // running and the dictionary uncleared.
                foreach (var s in _extScreens)
                {
                    s.Value.Stop();
                }
                _extScreens.Clear();
            }
        }

        /// <summary>
        /// 重启外接屏
        /// </summary>
        /// <param name="screen">外接屏</param>
        public void RestartExtScreen(ExtScreenInfo screen)
        {
            lock (_extScreens)
            {
                if (_extScreens.ContainsKey(screen.Id))
                {
                    _extScreens[screen.Id].Restart();
                }
            }
        }

        /// <summary>
        /// 判断是否在工作的程序中存在指定的屏幕类型
        /// </summary>
        /// <returns>是否存在</returns>
        public bool Exist(ExtScreenType type, out ExtScreenInfo screen)
        {
            screen = null;
            lock (_extScreens)
            {
                // When several registered screens share the type, the first one the dictionary
                // enumerates is returned; screen stays null when none matches.
                if (_extScreens.Values.Any(t => t.Screen.ScreenType == type))
                {
                    screen = _extScreens.Values.First(t => t.Screen.ScreenType == type).Screen;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 判断是否在工作的程序中存在激活的屏幕，顺序为：报到->多人报到->标签签到
        /// </summary>
        /// <returns>是否存在</returns>
        public bool TryGetActivedScreen(out ExtScreenInfo screen)
        {
            //先判断报到
            var result = Exist(ExtScreenType.SingleSignIn, out screen);
            //判断多人报到
            if (!result) result = Exist(ExtScreenType.MultipleSignIn, out screen);
            //判段标签签到
            if (!result) result = Exist(ExtScreenType.SingleSignOne, out screen);
            // Each failed Exist resets screen to null, so screen is null whenever the result is
            // false.
            return result;
        }

        /// <summary>
        /// 只从当前活动的屏幕中获取，顺序为：报到->多人报到->标签签到->签到机
        /// </summary>
        /// <param name="screen"></param>
        /// <returns></returns>
        public bool TryGetActivedScreenFromScreens(out ExtScreenInfo screen)
        {
            //先判断报到
            var result = TryGetActivedScreen(out screen);
            //判断签到机
            if (!result) result = Exist(ExtScreenType.SignMachine, out screen);
            // SignMachine is tried only after the three sign-in types, so a registered
            // SingleSignIn screen is preferred over a SignMachine one.
            return result;
        }

        /// <summary>
        /// 获取外接屏Process
        /// </summary>
        /// <param name="screenType"></param>
        /// <returns></returns>
        public Process GetProcessByExtScreenType(ExtScreenType screenType)
        {
            Process proc = null;

            // SignMachine has its own lookup and every other type uses the V2 lookup; either
            // result may be null.
            if (screenType == ExtScreenType.SignMachine)
            {
                proc = Builtin.ExtScreen.GetSignMachineProcess();
            }
            else
            {
                proc = Builtin.ExtScreen.GetExtScreenV2Process();
            }
            return proc;
        }

        /// <summary>
        /// 结束所屏幕进程
        /// </summary>
        public void KillAllScreenProcess()
        {
            // Works from the two process lookups rather than from the registry, so registered
            // records are left in the dictionary.
            var proc = Builtin.ExtScreen.GetSignMachineProcess();
            var proc2 = Builtin.ExtScreen.GetExtScreenV2Process();
            if (proc != null)
            {
                KillProcessAndChildren(proc.Id);
            }
            if (proc2 != null)
            {
                KillProcessAndChildren(proc2.Id);
            }
        }

        /// <summary>
        /// 根据非单个屏幕类型杀进程
        /// </summary>
        /// <param name="screenType"></param>
        public void KillProcessByScreenType(ExtScreenType screenType)
        {
            var proc = GetProcessByExtScreenType(screenType);
            if (proc != null)
            {
                KillProcessAndChildren(proc.Id);
            }
        }

        /// <summary>
        /// 杀进程以及子进程
        /// </summary>
        /// <param name="pid"></param>
        public void KillProcessAndChildren(int pid)
        {
            try
            {
                // The WMI query finds direct children; the recursion kills grandchildren before
                // their parents, so no child outlives its parent unseen.
                // WMI exists on Windows only; elsewhere the process alone is killed.
                if (Win32.Win32Methods.IsWindows)
                {
                // Each recursive call has its own try, so a failure on one child is logged and the
                // loop goes on to its siblings and then to this process.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    "Select * From Win32_Process Where ParentProcessID=" + pid);
                var moc = searcher.Get();

                foreach (ManagementObject mo in moc)
                {
                    KillProcessAndChildren(Convert.ToInt32(mo["ProcessID"]));
                }
                }
                // GetProcessById throws when no process has this id, and Kill can fail if the
                // process ends first; both cases land in the catch, which only logs.
                Process proc = Process.GetProcessById(pid);
                if (proc != null && !proc.HasExited)
                    proc.Kill();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

        }

        private void procss_ProcessStarted(object sender, ScreenProcessEventArgs e)
        {
            // Forwards the record's event args unchanged under the notification name
            // ExtScreenOpened.
            ApplicationFramework.Notify<ScreenProcessEventArgs>("ExtScreenOpened", e);
        }

        /// <summary>
        /// Sent for every exit; IsUnexpected in the args separates Stop-initiated exits from the
        /// rest.
        /// </summary>
        private void procss_ProcessExited(object sender, ScreenProcessEventArgs e)
        {
            ApplicationFramework.Notify<ScreenProcessEventArgs>("ExtScreenClosed", e);
        }
    }
}
