/*
 * Wraps a few native Windows calls behind a platform check. Each wrapper calls the private
 * NativeMethods only on Windows NT and otherwise returns 0 or IntPtr.Zero, or, for window
 * activation, falls back to WinForms.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SignIn.Framework.Win32
{
    /// <summary>
    /// Win32 API。只在 Windows 上调用本机函数；其他系统（Mono）上不做或改用 WinForms 完成，以便程序继续运行。
    /// </summary>
    public static class Win32Methods
    {
        /// <summary>
        /// Evaluated once, at type initialization.
        /// </summary>
        public static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        private const int SW_RESTORE = 9;

        public static int AddFontResource(string fontFilePath)
        {
            return IsWindows ? NativeMethods.AddFontResource(fontFilePath) : 0;
        }

        public static int SendMessage(int hWnd, int msg, int wParam, int lParam)
        {
            return IsWindows ? NativeMethods.SendMessage(hWnd, msg, wParam, lParam) : 0;
        }

        public static int WriteProfileString(string section, string key, string value)
        {
            return IsWindows ? NativeMethods.WriteProfileString(section, key, value) : 0;
        }

        /// <summary>
        /// IntPtr.Zero where no native window DC exists.
        /// </summary>
        public static IntPtr GetWindowDC(IntPtr hWnd)
        {
            return IsWindows ? NativeMethods.GetWindowDC(hWnd) : IntPtr.Zero;
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            // The zero check pairs with GetWindowDC, which returns IntPtr.Zero off Windows, so a
            // handle that was never obtained is not released.
            return IsWindows && hDC != IntPtr.Zero ? NativeMethods.ReleaseDC(hWnd, hDC) : 0;
        }

        /// <summary>
        /// 恢复并激活窗口
        /// </summary>
        public static void ShowWindowByHandle(IntPtr hWnd)
        {
            if (IsWindows)
            {
                // Restore comes first so a minimized window is shown at normal size before it is
                // brought to the foreground.
                NativeMethods.ShowWindow(hWnd, SW_RESTORE);
                NativeMethods.SetForegroundWindow(hWnd);
                return;
            }
            // FromHandle only finds windows created by this process's WinForms; for any other
            // handle nothing happens.
            var form = Control.FromHandle(hWnd) as Form;
            if (form != null)
            {
                if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
                form.Show();
                form.Activate();
            }
        }

        /// <summary>
        /// P/Invoke binds a native function on its first call, so because every wrapper checks
        /// IsWindows first, these libraries are never loaded on other systems.
        /// </summary>
        private static class NativeMethods
        {
            [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
            public static extern int AddFontResource(string lpFileName);

            [DllImport("user32.dll")]
            public static extern int SendMessage(int hWnd, int msg, int wParam, int lParam);

            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            public static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);

            [DllImport("user32.dll")]
            public static extern IntPtr GetWindowDC(IntPtr hWnd);

            [DllImport("user32.dll")]
            public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

            [DllImport("user32.dll")]
            public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

            [DllImport("user32.dll")]
            public static extern bool SetForegroundWindow(IntPtr hWnd);
        }
    }
}
