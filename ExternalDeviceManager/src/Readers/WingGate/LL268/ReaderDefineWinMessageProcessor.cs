/*
 * Filters window messages for LL268 readers. Only messages whose Msg equals LL_MSG are handled,
 * and LParam carries the status. Status 32 raises ReaderDisconnected. Status 8 reads the reader's
 * IP and raises ReaderConnected on port 1766, or closes the handle when the IP read fails. Status
 * 1 raises RecivedReaderDataMessage with the raw message. All events run synchronously on the
 * thread that calls Process.
 */
using ExternalDeviceManager.Readers.WingGate.LL268.EventArgs;
using System;
using System.Text;
using System.Windows.Forms;
namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    public class ReaderDefineWinMessageProcessor
    {
        /// <summary>
        /// Status values are compared for exact equality, so a combined value is ignored; LParam 9,
        /// for example, matches none of them.
        /// </summary>
        private const int LlStatusError = 32;
        private const int LlStatusSuccess = 8;
        private const int LlStatusIoData = 1;

        public event EventHandler<ReaderConnectedEventArgs> ReaderConnected;
        public event EventHandler<ReaderDisconnectedEventArgs> ReaderDisconnected;
        public event EventHandler<RecivedReaderDataMessageEventArgs> RecivedReaderDataMessage;

        protected virtual void OnReaderDisconnected(ReaderDisconnectedEventArgs args)
        {
            if (ReaderDisconnected != null)
            {
                ReaderDisconnected(this, args);
            }
        }

        protected virtual void OnReaderConnected(ReaderConnectedEventArgs args)
        {
            if (ReaderConnected != null)
            {
                ReaderConnected(this, args);
            }
        }

        protected virtual void OnRecivedReaderDataMessage(RecivedReaderDataMessageEventArgs args)
        {
            if (RecivedReaderDataMessage != null)
            {
                RecivedReaderDataMessage(this, args);
            }
        }

        public void Process(Message m)
        {
            if (m.Msg != Cmds.LL_MSG)
            {
                return;
            }
            if (m.LParam == (IntPtr)LlStatusError)
            {
                OnReaderDisconnected(new ReaderDisconnectedEventArgs(m.WParam));
            }
            else if (m.LParam == (IntPtr)LlStatusSuccess)
            {
                Byte[] buffer = new Byte[36];
                //目的：获取读头的IP
                int st = ReaderInterface.GetIP(m.WParam, ref buffer[0]);
                if (st == 0)
                {
                    // The 36-byte buffer is decoded as ASCII, with trailing zeros trimmed. Text
                    // that is not a valid IP makes the event args constructor throw, and that
                    // exception leaves Process.
                    OnReaderConnected(new ReaderConnectedEventArgs(m.WParam, Encoding.ASCII.GetString(buffer).TrimEnd('\0'), 1766));

                }
                else
                {
                    // On failure the handle is closed and no event is raised.
                    ReaderInterface.Close(m.WParam);
                }
            }
            else if (m.LParam == (IntPtr)LlStatusIoData)
            {
                //这里的输入<指令>触发记录；需要做出反应
                OnRecivedReaderDataMessage(new RecivedReaderDataMessageEventArgs(m));

              
            }
        }
    }
}
