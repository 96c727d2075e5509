/*
 * Fallback parser for codes with no registered parser. It reads the message data with a zero
 * buffer pointer, then reports success with a null result.
 */
using System;
using System.Windows.Forms;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers
{
    public class NotSupportCmdResultParser:AbstractCmdExecuteResultParser
    {
        public NotSupportCmdResultParser()
            : base(new ushort[0])
        {
            
        }

        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {

            ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, IntPtr.Zero);
            result = null;
            return true;
        }
    }
}
