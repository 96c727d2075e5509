/*
 * Reads the controller's clock reply into a systemtime struct and logs it as year-month-day
 * hour:minute:second.
 */
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Query
{
    public class GetDataTimeCmdResultParser : AbstractCmdExecuteResultParser
    {
        public GetDataTimeCmdResultParser()
            : base(new[] {Cmds.CMD_GETDATETIME})
        {

        }

        /// <summary>
        /// GetData is called with the registered command, and ParseResult also records that
        /// command, so the cmd argument is not used.
        /// </summary>
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght,
            out ParseResult result)
        {
            StringBuilder logbd = new StringBuilder();
            MessageDefine.systemtime time;
            // Times are logged without zero padding, so 9:05 shows as 9:5.
            if (ReaderInterface.GetData(m.WParam, this.SupportCmds[0], ref tag, ref devid, ref dataLenght, out time) == 0)
            {
                logbd.AppendLine(string.Format("{0,-20}{1}{2}-{3}-{4} {5}:{6}:{7}", "LL_GetDateTime", " ", time.wYear, time.wMonth,
                    time.wDay, time.wHour, time.wMinute, time.wSecond));
                // The struct itself is the result data; no access record is built for a clock
                // query.
                result = new ParseResult(m, SupportCmds[0], tag, devid, dataLenght, time, logbd.ToString());
                return true;
            }
            // A nonzero GetData status leaves result null and returns false.
            result = null;
            return false;
        }
    }
}
