/*
 * Turns a pushed ID-card message for the four commands registered in the constructor into a log
 * text and an access record. TryParse has ReaderInterface.GetData copy the card struct out of the
 * message's WParam. On a zero return it decodes each text field as UTF-16, renders the card ID as
 * hex, and packs the struct, the log and the record into one ParseResult. On any other return the
 * result is null, and false tells the caller that nothing was parsed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Core;
using Message = System.Windows.Forms.Message;
using Newtonsoft.Json;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Push
{
    /// <summary>
    /// 收到身份证数据解析器[12510,12513]
    /// </summary>
    public class RecivedIdCard1DataResultParser:AbstractCmdExecuteResultParser
    {
        /// <summary>
        /// Registers four commands; 12510 to 12513 map to relay indexes 0 to 3 through cmd % 12510.
        /// </summary>
        public RecivedIdCard1DataResultParser():base(new ushort[] { Cmds.CMD_S1SFZ_ID, Cmds.CMD_S2SFZ_ID, Cmds.CMD_S3SFZ_ID, Cmds.CMD_S4SFZ_ID })
        {
            
        }
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            var logbd = new StringBuilder();
            MessageDefine.ll_SFZCardData_ID carddata;
            // GetData may update tag, devid and dataLenght through their refs, and ParseResult
            // receives those updated values.
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, out carddata) == 0)
            {

                logbd.AppendLine(string.Format("{0,-20}{1}", "身份证", " "));
                // Fields are decoded without trimming, so any NUL characters in the byte arrays
                // pass into the log text.
                logbd.AppendLine("姓名："+Encoding.Unicode.GetString(carddata.card.Name));
                logbd.AppendLine("性别：" + Encoding.Unicode.GetString(carddata.card.Sex));
                logbd.AppendLine("民族：" + Encoding.Unicode.GetString(carddata.card.Nation));
                logbd.AppendLine("出生日期：" + Encoding.Unicode.GetString(carddata.card.Born));
                logbd.AppendLine("地址：" + Encoding.Unicode.GetString(carddata.card.Address));
                logbd.AppendLine("身份证号：" + Encoding.Unicode.GetString(carddata.card.IDCardNo));
                logbd.AppendLine("有效期开始：" + Encoding.Unicode.GetString(carddata.card.UserLifeBegin));
                logbd.AppendLine("有效期结束：" + Encoding.Unicode.GetString(carddata.card.UserLifeEnd));
                logbd.AppendLine("发证机关：" + Encoding.Unicode.GetString(carddata.card.GrantDept));
                var strCardID = new StringBuilder();
                for (int i = 0; i < 8; i++)
                {
                    // Bytes 0 to 7 each become two uppercase hex digits, so 0x0A then 0xFF give
                    // "0AFF", and the full ID is 16 characters.
                    strCardID.Append(carddata.cardid[i].ToString("X2"));
                }
                logbd.AppendLine("CardID：" + strCardID);
                logbd.AppendLine(Environment.NewLine);
                // RecordId here is the hex card ID, not the ID number; the whole struct is saved
                // as JSON in Source.
                RelayRecordData record = new RelayRecordData()
                {
                    RecordDateTime = DateTime.Now,
                    RecordId = strCardID.ToString().Trim(),
                    RelayIndex = cmd % Cmds.CMD_S1SFZ_ID,
                    Source = JsonConvert.SerializeObject(carddata)
                };
                result = new ParseResult(m, cmd, tag, devid, dataLenght, carddata, logbd.ToString(), record);
                return true;
            }
            result = null;
            return false;
        }
    }
}
