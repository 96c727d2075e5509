/*
 * Callback signature matching a Win32 hook procedure.
 */
using System;
namespace SignIn.Framework.Win32
{    
    public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

}
