/*
 * Parses pushed Wiegand data. GetData fills a MessageDefine.WiegandData struct, and on a 0 return
 * one text line shows the reader index and card value. The value is also wrapped in a
 * RelayRecordData stamped with the local receive time and holding a JSON copy of the struct. The
 * ParseResult carries both the raw struct and that record.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers;
using Newtonsoft.Json;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Push
{
    public class RecivedWiegandDataResultParser : AbstractCmdExecuteResultParser
    {
        public RecivedWiegandDataResultParser() : base(new ushort[] { Cmds.CMD_WGDATA })
        {
        }

        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            var sbuilder = new StringBuilder();
            MessageDefine.WiegandData data;
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, out data) == 0)
            {
                // The label is the localized reader text joined directly to the index, so index 2
                // yields that text followed by "2".
                sbuilder.AppendLine(string.Format(SR.GetResource("{0,-20}{1} 卡号:{2}"), SR.GetResource("维根读头") + data.index, " ", data.value));
                // RecordDateTime is the local clock at parse time, not a device time. RecordId is
                // the card value converted with ToString and trimmed, and RelayIndex is the reader
                // index.
                var recordData = new RelayRecordData
                {
                    RecordId = data.value.ToString().Trim(),
                    RecordDateTime = DateTime.Now,
                    RelayIndex = data.index,
                    Source = JsonConvert.SerializeObject(data)
                };

                result = new ParseResult(m, cmd, tag, devid, dataLenght, data, sbuilder.ToString(), recordData);
                return true;
            }
            result = null;
            return false;
        }
    }
}
