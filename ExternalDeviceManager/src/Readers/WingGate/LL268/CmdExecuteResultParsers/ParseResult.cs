/*
 * Immutable record produced by a successful TryParse. It holds the window message, the command,
 * tag, device id and data length read from it, and the decoded payload. It also carries a log text
 * and an optional RelayRecordData, which only the serial-port parser supplies.
 */
using System.Windows.Forms;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers
{
    /// <summary>
    /// 解析结果
    /// </summary>
    public class ParseResult
    {
        /// <summary>
        /// 构建解析结果实例
        /// </summary>
        /// <param name="devId">设备号</param>
        /// <param name="len">返回的结果长度</param>
        /// <param name="result">返回的结果</param>
        /// <param name="log">日志</param>
        public ParseResult(Message m, ushort cmd, ushort tag, ushort devId, uint len, object result, string log, RelayRecordData record = null)
        {
            this.WinMessage = m;
            this.Cmd = cmd;
            this.Tag = tag;
            this.DeviceId = devId;
            this.DataLength = len;
            this.Result = result;
            this.Log = log;
            this.RecordData = record;
        }
        public Message WinMessage { get; private set; }
        public ushort Cmd { get; private set; }

        public ushort Tag { get; private set; }

        public ushort DeviceId { get; private set; }

        public uint DataLength { get; private set; }

        /// <summary>
        /// The runtime type depends on the parser: an ll_indata, an ll_wgtime, a byte array, or an
        /// ll_iorec array. Callers must pick the cast from Cmd.
        /// </summary>
        public object Result { get; private set; }
        public string Log { get; private set; }

        public RelayRecordData RecordData { get; private set; }
    }
}
