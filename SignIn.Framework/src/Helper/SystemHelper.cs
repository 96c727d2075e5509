using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

        /// <summary>
        /// Whether a process runs the given .exe: by process name (name without extension, any
        /// case); under mono, whose processes are named "mono", by the program on its command line.
        /// </summary>
        public static bool IsProcessOf(Process process, string exeName)
        {
            try
            {
                var name = Path.GetFileNameWithoutExtension(exeName);
                if (string.Equals(process.ProcessName, name, StringComparison.OrdinalIgnoreCase)) return true;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT || !process.ProcessName.StartsWith("mono", StringComparison.OrdinalIgnoreCase)) return false;
                // /proc/<pid>/cmdline: arguments separated by NUL, e.g. "mono\0/app/SignIn.Platform.exe\0123".
                var args = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0');
                return args.Skip(1).Any(a => string.Equals(Path.GetFileName(a), exeName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception)
            {
                // The process ended meanwhile, or there is no /proc.
                return false;
            }
        }

        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
    }
}
