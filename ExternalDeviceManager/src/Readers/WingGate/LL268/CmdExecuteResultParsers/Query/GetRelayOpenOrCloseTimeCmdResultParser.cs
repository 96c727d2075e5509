/*
 * Reads the relay open and close times from the controller's reply and logs both on one line.
 */
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Query
{
    public class GetRelayOpenOrCloseTimeCmdResultParser : AbstractCmdExecuteResultParser
    {
        public GetRelayOpenOrCloseTimeCmdResultParser()
            : base(new[] {Cmds.CMD_GETRLYTIME})
        {
            
        }

        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght,
            out ParseResult result)
        {
            StringBuilder logbd = new StringBuilder();
            MessageDefine.ll_rlytime rlytime;
            // Uses the registered command rather than cmd; a nonzero status skips logging and
            // returns false with a null result.
            if (ReaderInterface.GetData(m.WParam, this.SupportCmds[0], ref tag, ref devid, ref dataLenght, out rlytime) == 0)
            {
                // Logs the raw relay open and close times without unit conversion.
                logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 开时间:{2} 关时间:{3}"), "LL_GetRlyOCTime", " ", rlytime.opentime,
                    rlytime.closetime));
                // The format template itself goes through SR.GetResource, so a translated template
                // must keep placeholders {0} to {3}; the ll_rlytime struct is returned with the
                // log and no access record.
                result = new ParseResult(m, SupportCmds[0], tag, devid, dataLenght, rlytime, logbd.ToString());
                return true;
            }
            result = null;
            return false;
        }
    }
}
