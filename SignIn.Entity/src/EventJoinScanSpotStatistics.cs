namespace SignIn.Entity
{
    /// <summary>
    /// 活动参会人数-场次统计
    /// </summary>
    public class EventJoinScanSpotStatistics:EntityObjectBase
    {
        /// <summary>
        /// 场次ID
        /// </summary>
        public long SpotId { get; set; }
        /// <summary>
        /// 场次名称
        /// </summary>
        public string SpotName { get; set; }
        /// <summary>
        /// 应签到人次
        /// </summary>
        public long ShouldSignInUserCount { get; set; }
        /// <summary>
        /// 实签到人次
        /// </summary>
        public long SignInUserCount { get; set; }
        /// <summary>
        /// 理论签到人次
        /// </summary>
        public long ScanLogCount { get; set; }

        #region 活动总览统计
        /// <summary>
        /// 累计已签到人数
        /// </summary>
        public long EventSignInUserCount { get; set; }
        /// <summary>
        /// 应签到人次
        /// </summary>
        public long EventJoinUserCount { get; set; }

        /// <summary>
        /// 共领取人次
        /// </summary>
        public long EventJoinReceiveCount { get; set; } 
        #endregion

        #region 日程签到参数
        /// <summary>
        /// 该场次的当前日期范围内统计的日期签到用户数
        /// </summary>
        public long DateTimeSignInUserCount { get; set; }
        #endregion
   
    }
}
