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
			UInt16 flag = 0, mjr = 0, mnr = 0;
			UInt32 ret = 0;
			result = null;
			// Peek keeps draining queued events while it returns 0. Events whose flag has no
			// parser are skipped, and the method returns on the first event that has a parser.
			while (ReaderInterface.Peek(m.WParam, 0, ref flag, ref mjr, ref mnr, ref ret) == 0)
			{				
				AbstractCmdExecuteResultParser parser = CmdExecuteResultParserFactory.GetCmdExecuteResultParser(flag);
				if (parser != null)
                {
                    return parser.TryParse(m, flag, ref mjr, ref mnr, ref ret, out result);
                }
			}
			// Reached when the queue empties before any event matched a parser.
			return false;
		}
	}
}
