using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Entity
{
    /// <summary>
    ///     检查用户会议账户金额结果集
    /// </summary>
    public class UserChargeCheckResult : EntityObjectBase
    {
        /// <summary>
        ///     用户ID
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        ///     企业ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        ///     金额数
        /// </summary>
        public double CompanyCharge { get; set; }

        /// <summary>
        ///     会议ID
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        ///     预计使用金额
        /// </summary>
        public double ExpectedAmount { get; set; }


        /// <summary>
        ///     签到完成后分房状态
        ///     0: 未分房
        ///     1: 有分房 前台未定房
        ///     2: 有分房 且前台已定房
        /// </summary>
        public int DistributeRoomStatus { get; set; }

        /// <summary>
        /// Computed only, with no setter. For example, a charge of 80 against an expected 100 is
        /// low, while exactly 100 against 100 is not.
        /// </summary>
        public bool IsChargeLow
        {
            // Both values are doubles, so the comparison is exact with no tolerance; a tiny
            // rounding shortfall still counts as low.
            get { return CompanyCharge < ExpectedAmount; }
        }

        /// <summary>
        ///     检查金额的方式
        /// </summary>
        public CheckUserChargeType CheckType { get; set; }
    }
}
