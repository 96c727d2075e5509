/*
 * Bit flags for modifier keys, combinable with bitwise OR; for example, Ctrl|Shift is 6.
 */
using System;

namespace SignIn.Framework.Win32
{
    /// <summary>
    /// 修饰键
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        Shift = 4,
        WindowsKey = 8
    }
}
