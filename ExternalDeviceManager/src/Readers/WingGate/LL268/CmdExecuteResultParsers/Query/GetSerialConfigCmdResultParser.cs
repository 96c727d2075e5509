/*
 * Decodes the reader's serial-port settings reply, an ll_serialenv struct fetched through
 * ReaderInterface.GetData, into a multi-line log. Numeric fields are printed as they are. Parity,
 * the rs485 flags and the device type are mapped to fixed labels through if-chains; some device
 * labels pass through SR.GetResource for translation and the others are written as literals. On
 * success the struct and the log go into a ParseResult, and a nonzero GetData status returns false
 * with a null result.
 */
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Query
{
    /// <summary>
    /// 获取识别器串口设置[12710]
    /// </summary>
    public class GetSerialConfigCmdResultParser:AbstractCmdExecuteResultParser
    {
        /// <summary>
        /// Decodes the reader's serial-port configuration into a readable summary.
        /// </summary>
        public GetSerialConfigCmdResultParser():base(new []{Cmds.CMD_GETSERIALENV})
        {
            
        }
        /// <summary>
        /// Unlike the fixed-command query parsers, this one passes its cmd argument on to GetData
        /// and ParseResult.
        /// </summary>
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            StringBuilder logbd = new StringBuilder();
            MessageDefine.ll_serialenv env;
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, out env) == 0)
            {
                logbd.AppendLine(string.Format("{0,-20}{1}", "串口参数", " "));
                // Baud rate, data bits and stop bits are logged as raw numbers with no validation.
                logbd.AppendLine("波特率：" + env.bandRate.ToString());
                // Parity is stored as an ASCII letter code, 69 or 79; any other value is logged as
                // no parity.
                if ((env.parity == 69))
                {
                    logbd.AppendLine("校验位：偶校验");
                }
                else if ((env.parity == 79))
                {
                    logbd.AppendLine("校验位：奇校验");
                }
                else
                {
                    logbd.AppendLine("校验位：无");
                }
                logbd.AppendLine("数据位：" + env.dataBits.ToString());
                logbd.AppendLine("停止位：" + env.stopBits.ToString());
                // rs485 is a bit field: bit 0 marks RS485 and bit 1 marks card-ID output, and
                // either or both may be set.
                if ((env.rs485 & 0x01) != 0)
                {
                    logbd.AppendLine("RS485：是 ");
                }
                // The two flag checks are independent, so a value of 0x03 writes both lines and
                // 0x00 writes neither.
                if ((env.rs485 & 0x02) != 0)
                {
                    logbd.AppendLine("CardID：是 ");
                }
                // Device types not listed here add no device line to the log.
                if ((env.dev == 0x0))
                {
                    // The dev chain checks codes in a fixed order and stops at the first match, so
                    // each code yields at most one device line.
                    logbd.AppendLine("设备：（一维、二维条码）");
                }
                else if ((env.dev == 0x1))
                {
                    logbd.AppendLine("设备：身份证");
                }
                else if ((env.dev == 0x63))
                {
                    // This label and some later ones go through SR.GetResource, so they can be
                    // translated, while the plain literals stay as written.
                    logbd.AppendLine(SignIn.Framework.Resource.SR.GetResource("设备：身份证(新中新)"));
                }
                else if ((env.dev == 0x64))
                {
                    logbd.AppendLine(SignIn.Framework.Resource.SR.GetResource("设备：身份证+ID卡(新中新)"));
                }
                else if ((env.dev == 0x65))
                {
                    logbd.AppendLine(SignIn.Framework.Resource.SR.GetResource("设备：身份证+IC卡(新中新)"));
                }
                else if ((env.dev == 0x78))
                {
                    logbd.AppendLine(SignIn.Framework.Resource.SR.GetResource("设备：IC扣费（王）"));
                }
                else if ((env.dev == 0x2))
                {
                    logbd.AppendLine("设备：身份证(HD)");
                }
                else if ((env.dev == 0x66))
                {
                    logbd.AppendLine("设备：身份证+IC(HD)");
                }
                else if ((env.dev == 0x3))
                {
                    logbd.AppendLine(SignIn.Framework.Resource.SR.GetResource("设备：身份证(精伦)"));
                }
                else if ((env.dev == 0x68))
                {
                    logbd.AppendLine(SignIn.Framework.Resource.SR.GetResource("设备：身份证+IC(中控)"));
                }
                // When dev is not recognised, the log ends after the rs485 lines, but the struct
                // is still returned and parsing still counts as successful.
                result = new ParseResult(m, cmd, tag, devid, dataLenght, env, logbd.ToString());
                return true;
            }
            result = null;
            return false;
        }
    }
}
