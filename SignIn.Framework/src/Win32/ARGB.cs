/*
 * Sequential byte layout for one 32-bit pixel, in blue, green, red, alpha order.
 */
using System.Runtime.InteropServices;

namespace SignIn.Framework.Win32
{
    [StructLayout(LayoutKind.Sequential)]

    public struct ARGB
    {
        public byte Blue;
        public byte Green;
        public byte Red;
        public byte Alpha;
    }
}
