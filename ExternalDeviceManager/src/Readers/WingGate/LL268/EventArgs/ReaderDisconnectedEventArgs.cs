/*
 * Carries the native handle of a reader whose connection failed. The handle is not checked, so
 * zero is accepted.
 */
using System;
namespace ExternalDeviceManager.Readers.WingGate.LL268.EventArgs
{
    /// <summary>
    /// 断开链接事件参数
    /// </summary>
    public class ReaderDisconnectedEventArgs:System.EventArgs
    {
        public ReaderDisconnectedEventArgs(IntPtr handle)
        {
            this.Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }
}
