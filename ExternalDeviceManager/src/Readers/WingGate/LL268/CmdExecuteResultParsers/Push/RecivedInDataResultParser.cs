/*
 * Handles the CMD_INDATA push. It reads an ll_indata structure, renders the eight bits of its
 * value as a fixed-width status string, and writes one log line. The label depends on the event:
 * index 0 means the input state at connection, updown 1 means input on, and anything else means
 * input off. Both of the latter append the index to the label. On success the ParseResult carries
 * the structure itself. When GetData returns nonzero, TryParse returns false with a null result.
 */
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using SignIn.Framework.Resource;


namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Push
{
    /// <summary>
    /// 收到信号变位[12300]
    /// </summary>
    public class RecivedInDataResultParser : AbstractCmdExecuteResultParser
    {
        public RecivedInDataResultParser():base(new ushort[]{Cmds.CMD_INDATA})
        {
            
        }
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            StringBuilder logbd = new StringBuilder();
            MessageDefine.ll_indata indata;
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, out indata) == 0)
            {
                string intata_status = "";
             
               
                    // A bit with nonzero NinD appends a space and its number; a clear bit appends
                    // two spaces, so every slot is two characters wide. With bits 0 and 2 set, the
                    // string is " 0", "  ", " 2", then ten spaces.
                    for (int i = 0; i < 8; i++)//每次报告8位数据
                    {
                        if (ReaderInterface.NinD(i, indata.value) != 0)
                        {
                            intata_status = intata_status + " " + i.ToString();
                        }
                        else
                        {
                            intata_status += "  ";
                        }
                    }
                   

                // Index 0 is checked before updown, so a connect-time snapshot is logged as such
                // whatever updown holds.
                if (indata.index == 0)
                {
                    logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 信号状态:{2}"), SR.GetResource("联网时输入信号状态"), " ", intata_status));
                }
                else if (indata.updown == 1)
                {
                    logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 信号状态:{2}"), SR.GetResource("输入信号接通")+indata.index.ToString(), " ", intata_status));
                }
                else
                {
                    logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 信号状态:{2}"), SR.GetResource("输入信号断开") + indata.index.ToString(), " ", intata_status));
                }
                result = new ParseResult(m, cmd, tag, devid, dataLenght, indata, logbd.ToString());
                return true;
            }
            result = null;
            return false;
        }
    }
}
