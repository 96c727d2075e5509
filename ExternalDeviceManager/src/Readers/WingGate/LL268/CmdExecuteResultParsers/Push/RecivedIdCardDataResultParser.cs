/*
 * Handles pushed ID-card messages for the four commands registered in the constructor, reading the
 * flat ll_SFZCardData struct from the message's WParam through ReaderInterface.GetData. On success
 * it logs the decoded fields, builds a RelayRecordData keyed by the ID number, and returns the
 * struct, the log and the record in a ParseResult. When GetData returns a nonzero status, it
 * returns false with a null result.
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
    /// 收到身份证数据解析器[12500,12503]
    /// </summary>
    public class RecivedIdCardDataResultParser:AbstractCmdExecuteResultParser
    {
        /// <summary>
        /// Handles commands 12500 to 12503; the record's relay index is cmd % 12500, so 0 to 3.
        /// </summary>
        public RecivedIdCardDataResultParser()
            : base(new ushort[] { Cmds.CMD_S1SFZ, Cmds.CMD_S2SFZ, Cmds.CMD_S3SFZ, Cmds.CMD_S4SFZ })
        {
            
        }
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            var logbd = new StringBuilder();
             MessageDefine.ll_SFZCardData carddata;
            // Zero from GetData is the only success value; tag, devid and dataLenght may come back
            // changed and are passed on as returned.
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, out carddata) == 0)
            {
                // The ID number is trimmed once and used both as the log line and as RecordId.
                var IDCardNo = (Encoding.Unicode.GetString(carddata.IDCardNo)).Trim();
                logbd.AppendLine(string.Format("{0,-20}{1}", "身份证", " "));
                // Unlike the ID number, these fields are not trimmed, so any NUL characters in
                // their arrays stay in the log.
                logbd.AppendLine("姓名：" + Encoding.Unicode.GetString(carddata.Name));
                logbd.AppendLine("性别：" + Encoding.Unicode.GetString(carddata.Sex));
                logbd.AppendLine("民族：" + Encoding.Unicode.GetString(carddata.Nation));
                logbd.AppendLine("出生日期：" + Encoding.Unicode.GetString(carddata.Born));
                logbd.AppendLine("地址：" + Encoding.Unicode.GetString(carddata.Address));
                logbd.AppendLine("身份证号：" + IDCardNo);
                logbd.AppendLine("有效期开始：" + Encoding.Unicode.GetString(carddata.UserLifeBegin));
                logbd.AppendLine("有效期结束：" + Encoding.Unicode.GetString(carddata.UserLifeEnd));
                logbd.AppendLine("发证机关：" + Encoding.Unicode.GetString(carddata.GrantDept));
                RelayRecordData record = new RelayRecordData()
                {
                    RecordDateTime = DateTime.Now,
                    RecordId = IDCardNo,
                    RelayIndex = cmd % Cmds.CMD_S1SFZ,
                    Source = JsonConvert.SerializeObject(carddata)
                };
                // The record's Source is the JSON of the whole struct, so consumers can recover
                // every field, not just RecordId.
                result = new ParseResult(m, cmd, tag, devid, dataLenght, carddata, logbd.ToString(), record);
                return true;
            }
            result = null;
            return false;
        }
    }
}
