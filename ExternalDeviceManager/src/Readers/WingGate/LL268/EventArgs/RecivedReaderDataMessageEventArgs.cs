/*
 * Wraps a raw data message. Handle is copied from WParam, so subscribers can match the reader and
 * pass the message to a parser's TryParse.
 */
using System;
using System.Windows.Forms;

namespace ExternalDeviceManager.Readers.WingGate.LL268.EventArgs
{
    /// <summary>
    /// 接收到指令的返回结果
    /// </summary>
    public class RecivedReaderDataMessageEventArgs:System.EventArgs
    {
        public RecivedReaderDataMessageEventArgs(Message m)
        {
            this.Message = m;
            this.Handle = m.WParam;
        }

        public IntPtr Handle { get; private set; }

        public Message Message { get; private set; }
    }
}
