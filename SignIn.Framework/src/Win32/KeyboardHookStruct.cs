/*
 * Five sequential ints for marshalling keyboard hook data: virtual key, scan code, flags, time and
 * extra info.
 */
using System.Runtime.InteropServices;
namespace SignIn.Framework.Win32
{
    // 键盘Hook参数结构体

    [StructLayout(LayoutKind.Sequential)]
    public struct KeyBoardHookStruct
    {
        public int vkCode;
        public int scanCode;
        public int flags;
        public int time;
        public int dwExtraInfo;
    }
}
