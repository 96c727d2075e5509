using System;

namespace ExternalDeviceManager.Core
{
    /// <summary>
    /// 解析出来的记录数据
    /// </summary>
    public class RecordData
    {
        /// <summary>
        /// 数据来源
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 记录的时间
        /// </summary>
        public DateTime RecordDateTime { get; set; }

        /// <summary>
        /// 记录的ID
        /// </summary>
        public string RecordId { get; set; }
    }

    /// <summary>
    /// 解析出来的包含方向信息的记录数据
    /// </summary>
    public class DirectionRecordData: RecordData
    {
        /// <summary>
        /// Holds one of the Directions constants.
        /// </summary>
        public string Direction { get; set; }
    }


}
