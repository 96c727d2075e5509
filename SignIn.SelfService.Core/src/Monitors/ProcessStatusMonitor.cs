/*
 * Watches one process by id. The constructor looks the process up, turns on its Exited event and
 * forwards it as OwnerProcessExited. When the lookup or setup throws, OwnerProcess is null and the
 * handler is never attached, so the event never fires.
 */
using System;
using System.Diagnostics;

namespace SignIn.SelfService.Core.Monitors
{
    /// <summary>
    /// 所属进程状态监视：按进程ID找到所属进程（找不到则 OwnerProcess 为 null），进程退出时发出 OwnerProcessExited。
    /// </summary>
    public class ProcessStatusMonitor
    {
        public ProcessStatusMonitor(int ownerPid)
        {
            try
            {
                OwnerProcess = Process.GetProcessById(ownerPid);
                OwnerProcess.EnableRaisingEvents = true;
                OwnerProcess.Exited += (s, e) => OwnerProcessExited?.Invoke(this, System.EventArgs.Empty);
            }
            catch (Exception)
            {
                // 进程不存在或已退出
                OwnerProcess = null;
            }
        }

        public Process OwnerProcess { get; private set; }

        public event EventHandler OwnerProcessExited;
    }
}
