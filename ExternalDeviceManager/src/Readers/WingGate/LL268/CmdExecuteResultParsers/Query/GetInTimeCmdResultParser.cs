/*
 * Reads the controller's input active-time reply into an ll_intime struct and logs the six values
 * on one line.
 */
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Query
{
    public class GetInTimeCmdResultParser : AbstractCmdExecuteResultParser
    {
        public GetInTimeCmdResultParser()
            : base(new[] {Cmds.CMD_GETINTIME})
        {

        }

        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght,
            out ParseResult result)
        {
            StringBuilder logbd = new StringBuilder();
            MessageDefine.ll_intime intime;
            // As in the other query parsers here, the registered command, not cmd, is passed to
            // GetData and to ParseResult.
            if (ReaderInterface.GetData(m.WParam, this.SupportCmds[0], ref tag, ref devid, ref dataLenght, out intime) == 0)
            {
                // Logs the active times of the six inputs, IN1 to IN6, in the units the controller
                // reports.
                logbd.AppendLine(string.Format("{0,-20}{1}IN1:{2} IN2:{3} IN3:{4} IN4:{5} IN5:{6} IN6:{7}", "LL_GetInActiveTime", " ", intime.in1,
                    intime.in2, intime.in3, intime.in4, intime.in5, intime.in6));
                // Only the log and the struct are returned; no access record accompanies a time
                // query.
                result = new ParseResult(m, SupportCmds[0], tag, devid, dataLenght, intime, logbd.ToString());
                return true;
            }
            // Any nonzero GetData status means failure: result is null and false is returned.
            result = null;
            return false;
        }
    }
}
