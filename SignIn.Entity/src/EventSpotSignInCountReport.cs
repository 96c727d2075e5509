namespace SignIn.Entity
{
    /// <summary>
    /// 活动参会人签到统计
    /// </summary>
    public class EventSpotSignInCountReport : EntityObjectBase
    {
        /// <summary>
        /// 活动ID
        /// </summary>
        public long EventId { get; set; }
        /// <summary>
        /// 签到场次ID
        /// </summary>
        public long ActivedSpotId { get; set; }
        /// <summary>
        /// 活动参会人总数
        /// </summary>
        public long EventJoinTotal { get; set; }
        /// <summary>
        /// 已签到的参会人数
        /// </summary>
        public long EventSignInJoinCount { get; set; }
        /// <summary>
        /// 签到记录条数
        /// </summary>
        public long SpotScanLogCount { get; set; }

        /// <summary>
        /// 已签到的参会人数
        /// </summary>
        public long SpotSignInJoinCount { get; set; }

        /// <summary>
        /// 考虑 此处参与统计的 日志的值"所在场次"的重复性后，理论应该统计的签到记录数
        /// </summary>
        public long ShouldCountScanLogCount { get; set; }
    }
}
