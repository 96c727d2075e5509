using SignIn.Common.Attributes;

namespace SignIn.Entity
{
    /// <summary>
    /// 活动的已进入可签到流程的参会人数统计
    /// </summary>
    public class EventCanSignInJoinCountInfo : EntityObjectBase
    {
        /// <summary>
        /// 活动ID
        /// </summary>
        [BussinessPrimaryKeyProperty]
        public long EventId { get; set; }
        /// <summary>
        /// scrm的企业ID
        /// </summary>
        public long? ScrmCompanyId { get; set; }
        /// <summary>
        /// 活动参会人总数
        /// </summary>
        public long EventJoinCount { get; set; }
        /// <summary>
        /// 已进入可签到流程的参会人数
        /// </summary>
        public long CanSignInJoinCount { get; set; }
        /// <summary>
        /// 已进入可签到流程的已签到的参会人数
        /// </summary>
        public long SignInJoinCount { get; set; }
    }
}
