/*
 * Handles CMD_GETRECO. It allocates an unmanaged buffer sized for UPMAXRECO ll_iorec structures,
 * and GetData fills it. It copies as many whole records as dataLenght covers into a managed array,
 * then logs each record's reader, person, card, code, amounts, time and status. The unmanaged
 * buffer is freed on both the success and failure paths. The result holds only managed copies.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers.Query
{
    /// <summary>
    /// 获取记录解析器[15000]
    /// </summary>
    public class GetRecordCmdResultParser:AbstractCmdExecuteResultParser
    {
        public GetRecordCmdResultParser():base(new []{Cmds.CMD_GETRECO})
        {
            
        }
        public override bool TryParse(Message m, ushort cmd, ref ushort tag, ref ushort devid, ref uint dataLenght, out ParseResult result)
        {
            bool parsed = false;
            result = null;
            StringBuilder logbd = new StringBuilder();
            // The result carries this whole array. Entries past the copied count keep default
            // values, so the real count must be taken from DataLength divided by the structure
            // size.
            MessageDefine.ll_iorec[] records = new MessageDefine.ll_iorec[Cmds.UPMAXRECO];
            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MessageDefine.ll_iorec)) * Cmds.UPMAXRECO);
            if (ReaderInterface.GetData(m.WParam, cmd, ref tag, ref devid, ref dataLenght, intPtr) == 0)
            {
                // Partial trailing bytes are ignored, and the cap stops reads past the allocation.
                // For example, with a 64-byte structure and dataLenght 200, three records are
                // copied.
                var strc = Math.Min((int)(dataLenght / Marshal.SizeOf(typeof(MessageDefine.ll_iorec))), records.Length);
                for (int i = 0; i < strc; i++)
                {
                    // Record i starts i structure sizes past the buffer start, computed through
                    // Add.
                    records[i] =
                        (MessageDefine.ll_iorec)
                            Marshal.PtrToStructure(
                                Add(intPtr, Marshal.SizeOf(typeof(MessageDefine.ll_iorec)) * i),
                                typeof(MessageDefine.ll_iorec));
                }
                logbd.AppendLine(string.Format("{0,-20}{1} {2}(取记录)", "LL_GetReco", " ", strc));
                for (int i = 0; i < strc; i++)
                {
                    logbd.AppendLine(string.Format("读头：{0,-20}", records[i].rd));
                    logbd.AppendLine(string.Format(SR.GetResource("人员ID：{0,-20}"), records[i].pid));
                    logbd.AppendLine(string.Format("卡号：{0,-20}", records[i].cr));
                    // The sn bytes are decoded as GB2312 and not trimmed, so any padding stays in
                    // the log text.
                    logbd.AppendLine(string.Format("编码：{0,-20}", Encoding.GetEncoding("gb2312").GetString(records[i].sn)));
                    logbd.AppendLine(string.Format("消费：{0,-20}", records[i].xf));
                    logbd.AppendLine(string.Format("余额：{0,-20}", records[i].ye));
                    logbd.AppendLine(string.Format("时间：{0}-{1}-{2} {3}:{4}:{5}", records[i].year, records[i].month,
                        records[i].day, records[i].hour, records[i].minute, records[i].sec));
                    // Unknown status values are logged with the unknown-status text rather than
                    // failing.
                    logbd.AppendLine(string.Format("状态：{0,-20}", Get_IoSt(records[i].iost)));
                    logbd.AppendLine(Environment.NewLine);
                }

                result = new ParseResult(m, cmd, tag, devid, dataLenght, records, logbd.ToString());
                parsed = true;
            }
            Marshal.FreeHGlobal(intPtr);
            return parsed;
        }
    }
}
