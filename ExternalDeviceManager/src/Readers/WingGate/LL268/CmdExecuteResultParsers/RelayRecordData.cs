/*
 * Adds a relay or port index to DirectionRecordData. The serial-port parser fills it from the
 * command code.
 */
using ExternalDeviceManager.Core;

namespace ExternalDeviceManager.Readers.WingGate.LL268.CmdExecuteResultParsers
{
    /// <summary>
    /// 继电器记录数据
    /// </summary>
    public class RelayRecordData : DirectionRecordData
    {
        /// <summary>
        /// 继电器索引
        /// </summary>
        public int RelayIndex
        {
            get;set;
        }
    }
}
