using System;
using System.IO.Ports;
using System.Windows.Forms;
using ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers;

namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    public class RecivedDataHandler
    {
        public bool Handle(Message m, out CmdExecuteResultParsers.ParseResult result)
        {			
			UInt16 cmd = 0, tag = 0, devid = 0;
			UInt32 dalen = 0;
			result = null;
			// Peek keeps draining queued events while it returns 0. Events whose cmd has no
			// parser are skipped, and the method returns on the first event that has a parser.
			while (ReaderInterface.Peek(m.WParam, 0, ref cmd, ref tag, ref devid, ref dalen) == 0)
			{				
				AbstractCmdExecuteResultParser parser = CmdExecuteResultParserFactory.GetCmdExecuteResultParser(cmd);
				if (parser != null)
                {
                    return parser.TryParse(m, cmd, ref tag, ref devid, ref dalen, out result);
                }
			}
			// Reached when the queue empties before any event matched a parser.
			return false;
		}
	}
}
