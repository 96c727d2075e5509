/*
 * Sequential layout of a POINT followed by four ints; the field order must match the native
 * structure it is marshalled from.
 */
using System.Runtime.InteropServices;
namespace SignIn.Framework.Win32
{
    /// <summary>
    /// 鼠标Hook参数结构体
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MouseHookStruct
    {
        public POINT Point;
        public int MouseData;
        public int Flags;
        public int Time;
        public int ExtraInfo;
    }
}
