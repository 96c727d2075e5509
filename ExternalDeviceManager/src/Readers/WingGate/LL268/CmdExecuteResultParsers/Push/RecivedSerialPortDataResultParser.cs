/*
 * Handles the four serial-port push commands. It reads the payload into a byte buffer, decodes it
 * as ASCII card text, and logs it. It also builds a RelayRecordData stamped with the local time.
 * The card text serves as both RecordId and Source.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using Newtonsoft.Json;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Push
{
    /// <summary>
    /// 收到串口的数据解析器[12400,12403]
    /// </summary>
    public class RecivedSerialPortDataResultParser : AbstractCmdExecuteResultParser
    {
        public RecivedSerialPortDataResultParser():base(new ushort[] { Cmds.CMD_S1DATA, Cmds.CMD_S2DATA, Cmds.CMD_S3DATA, Cmds.CMD_S4DATA })
        {
            
        }
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            var logbd = new StringBuilder();
            // One extra byte is kept zero, so the buffer ends in a terminator even when the device
            // fills all dataLenght bytes. The TrimEnd below removes that byte along with any other
            // trailing zeros.
            var cardid= new byte[dataLenght + 1];
            cardid[dataLenght] = 0;
            // Passing ref cardid[0] hands the native call the start of the managed array.
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, ref cardid[0]) == 0)
            {
                var strCardID = Encoding.ASCII.GetString(cardid).TrimEnd('\0').Trim();
                logbd.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 卡号:{2}"), SR.GetResource("串口数据"), " ", strCardID));
                // RelayIndex is cmd % CMD_S1DATA. When the port codes follow CMD_S1DATA
                // consecutively, S1 gives 0 and S2 gives 1.
                var record = new RelayRecordData()
                {
                    RecordDateTime = DateTime.Now,
                    RecordId = strCardID,
                    RelayIndex = cmd % Cmds.CMD_S1DATA,
                    Source= strCardID
                };
                result = new ParseResult(m, cmd, tag, devid, dataLenght, cardid, logbd.ToString(), record);
                return true;
            }
            result = null;
            return false;
        }

    }
}
