/*
 * Handles CMD_GETWGTIME. It reads an ll_wgtime structure and logs three lines, for card, barcode
 * and ID card. Each line gives the reread delay and the data mode: type 0 is logged as direct
 * upload, and any other value as door-access use. SupportCmds[0] is used both for GetData and for
 * the result, so the result's Cmd is CMD_GETWGTIME whatever the cmd argument holds.
 */
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Query
{
    public class GetWgTimeCmdResultParser : AbstractCmdExecuteResultParser
    {
        public GetWgTimeCmdResultParser()
            : base(new[] {Cmds.CMD_GETWGTIME})
        {
        }

        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght,
            out ParseResult result)
        {
            StringBuilder logbd = new StringBuilder();
            MessageDefine.ll_wgtime wgtime;
            if (ReaderInterface.GetData(m.WParam, this.SupportCmds[0], ref tag, ref devid, ref dataLenght, out wgtime) == 0)
            {
                logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 卡片重读延时:{2} 读卡数据:{3}"), "LL_GetWGTime", " ", wgtime.wgcd,
                    wgtime.wgtype == 0 ? SR.GetResource("直接上传") : SR.GetResource("作门禁刷卡")));
                logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 条码重读延时:{2} 条码数据:{3}"), "LL_GetWGTime", " ", wgtime.tmcd,
                    wgtime.tmtype == 0 ? SR.GetResource("直接上传") : SR.GetResource("作门禁刷条码")));
                logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 身份证重读延时:{2} 身份证数据:{3}"), "LL_GetWGTime", " ", wgtime.sfzcd,
                    wgtime.sfztype == 0 ? SR.GetResource("直接上传") : SR.GetResource("作门禁刷身份证")));
                result = new ParseResult(m, SupportCmds[0], tag, devid, dataLenght, wgtime, logbd.ToString());
                return true;
            }
            result = null;
            return false;
        }
    }
}
