/*
 * Sequential layout keeps X then Y as two 32-bit ints, matching the native POINT for interop.
 */
using System.Runtime.InteropServices;

namespace SignIn.Framework.Win32
{
    /// <summary>
    /// 屏幕坐标点（Win32 POINT）
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
    }
}
