using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SignIn.Framework.Helper
{
    public static class SystemHelper
    {
        /// <summary>
        /// 释放内存：完整垃圾回收，在Windows上再收缩进程工作集
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
                }
                catch (Exception ex)
                {
                    Common.Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Start information for one of the product's .exe programs: run directly on Windows,
        /// through mono elsewhere.
        /// </summary>
        public static ProcessStartInfo GetExeStartInfo(string exePath, string arguments)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return new ProcessStartInfo(exePath, arguments ?? "") { UseShellExecute = false };
            }
            return new ProcessStartInfo("mono", "\"" + exePath + "\" " + (arguments ?? "")) { UseShellExecute = false };
        }

        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
    }
}
