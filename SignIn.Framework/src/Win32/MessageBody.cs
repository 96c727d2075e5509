/*
 * Sequential struct with a single string field for marshalling message data.
 */
using System.Runtime.InteropServices;

namespace SignIn.Framework.Win32
{
    [StructLayout(LayoutKind.Sequential)]
    public struct MessageBody
    {
        public string Data;
    }
}
