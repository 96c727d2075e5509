/*
 * Wraps one native pointer-sized value, marshalled as a system integer.
 */
using System;
using System.Runtime.InteropServices;

namespace SignIn.Framework.Win32
{
    public struct RECT2
    {
        [MarshalAs(UnmanagedType.SysInt)]
        public IntPtr Data;
    }
}
