using System;

namespace SignIn.Entity
{
    /// <summary>
    /// 门票的信息数据类
    /// </summary>
    public class TicketInfo
    {
        /// <summary>
        /// 门票ID
        /// </summary>
        public long TicketId { get; set; }
        /// <summary>
        /// 门票名称
        /// </summary>
        public string TicketName { get; set; }
        /// <summary>
        /// 门票价格
        /// </summary>
        public double TicketPrice { get; set; }

        /// <summary>
        /// 报名类别ID
        /// </summary>
        public long CateId { get; set; }

        /// <summary>
        /// 报名类别名称
        /// </summary>
        public string CateName { get; set; }

        /// <summary>
        /// 已签到场次ID
        /// </summary>
        public long SpotId { get; set; }
        /// <summary>
        /// 签到时间，null表示未签到
        /// </summary>
        public DateTime? SignInTime { get; set; }
        /// <summary>
        /// 是否已经签到了，true表示签到了
        /// </summary>
        public bool IsSignIn { get; set; }

        /// <summary>
        /// 门票所属活动ID
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// 报名信息验证码
        /// </summary>
        public string VerifyCode { get; set; }
    }
}
