/*
 * Relay mapping and open duration for one gate. DefaultRelaySetting uses relay 0 for entry, relay
 * 1 for exit, and 100 for OpenDoorTimes. It is a single shared instance with public setters, so
 * changing its properties affects every holder of that reference.
 */
namespace ExternalDeviceManager.Readers.WingGate.LL268
{
    /// <summary>
    /// 继电器设置
    /// </summary>
    public class RelaySetting
    {
        /// <summary>
        /// The reader relay indexes mirror the door relay indexes, 0 for entry and 1 for exit.
        /// </summary>
        public static readonly RelaySetting DefaultRelaySetting = new RelaySetting { InDoorReaderRelayIndex = 0, InDoorRelayIndex = 0, OutDoorReaderRelayIndex = 1, OutDoorRelayIndex = 1, OpenDoorTimes = 100 };

        /// <summary>
        /// 进门继电器索引(0,1,2)
        /// </summary>
        public int InDoorRelayIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 出门继电器索引(0,1,2)
        /// </summary>
        public int OutDoorRelayIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 进门的读头继电器索引(0,1,2)
        /// </summary>
        public int InDoorReaderRelayIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 出门的读头继电器索引(0,1,2)
        /// </summary>
        public int OutDoorReaderRelayIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 打开时间 单位100ms
        /// </summary>
        public int OpenDoorTimes{get;set;}
    }
}
