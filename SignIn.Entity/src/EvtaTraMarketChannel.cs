using MongoDB.Bson.Serialization.Attributes;
using SignIn.Common.Attributes;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 活动市场宣传渠道
    /// </summary>
    [Serializable]
    [DataContract]
    public class EvtaTraMarketChannel
    {
        /// <summary>
        /// “市场宣传”渠道类型
        /// </summary>
        public enum EventMarketChannelEnum
        {
            /// <summary>
            /// 客户自定义
            /// </summary>
            Customer = 0,
            /// <summary>
            /// 系统默认
            /// </summary>
            Default = 10,
            // Names the other parts use for these values.
            DefaultChannel = Default,
        }
        /// <summary>
        /// 渠道类型
        /// </summary>
        [DataMember]
        public EvtaTraMarketChannel.EventMarketChannelEnum ChannelType { get; set; }

        /// <summary>
        /// 渠道ID
        /// </summary>
        [DataMember]
        public long MarketChannelId { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        [DataMember]
        public string ChannelName { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [DataMember]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 渠道访问量
        /// </summary>
        [DataMember]
        public int? VisitCount
        {
            get
            {
                // The getter writes 0 into the backing field, so a null count reads as 0 and stays
                // 0 afterwards; assigning null still returns 0 on the next read.
                if (!_VisitCount.HasValue)
                {
                    _VisitCount = 0;
                }
                // VisitCount is typed as nullable, but this getter never returns null.
                return _VisitCount;
            }
            set
            {
                _VisitCount = value;
            }
        }
        /// <summary>
        /// 渠道访问量
        /// </summary>
        [BsonIgnore]
        private int? _VisitCount { get; set; }

        /// <summary>
        /// 渠道增销量（该渠道归属的参会人的门票总数）
        /// </summary>
        [DataMember]
        public int? TicketSaledCount
        {
            get
            {
                // The getter uses the same default-to-zero rule as VisitCount, so the ticket count
                // is never null when read.
                if (!_TicketSaledCount.HasValue)
                {
                    _TicketSaledCount = 0;
                }
                return _TicketSaledCount;
            }
            set
            {
                _TicketSaledCount = value;
            }
        }
        /// <summary>
        /// 渠道增销量（该渠道归属的参会人的门票总数）
        /// </summary>
        [BsonIgnore]
        private int? _TicketSaledCount { get; set; }
        /// <summary>
        /// 渠道增销额（该渠道归属的参会人报名支付总额）
        /// </summary>
        [DataMember]
        public double? SaledMoney
        {
            get
            {
                // A missing sales amount reads as 0 so that totals summed across channels never
                // hit null.
                if (!_SaledMoney.HasValue)
                {
                    _SaledMoney = 0;
                }
                return _SaledMoney;
            }
            set
            {
                _SaledMoney = value;
            }
        }
        /// <summary>
        /// 渠道增销额（该渠道归属的参会人报名支付总额）
        /// </summary>
        [DataMember]
        private double? _SaledMoney { get; set; }

        /// <summary>
        /// 手机(暂用于渠道分销密码登录输入账号)
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }
        /// <summary>
        /// 密码(暂用于渠道分销密码登录输入账号)
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// 是否设置了返利规则
        /// </summary>
        [DataMember]
        public bool IsSetCommissionType { get; set; }

        /// <summary>
        /// 返利规则类型
        /// </summary>
        public enum EventMarketChannelCommissionType
        {
            /// <summary>
            /// 百分比
            /// </summary>
            Percent = 0,
            /// <summary>
            /// 固定金额
            /// </summary>
            FixedPrice = 20
        }
        /// <summary>
        /// 返利规则类型
        /// </summary>
        [DataMember]
        public EventMarketChannelCommissionType CommissionType { get; set; }
        /// <summary>
        /// 返利规则值
        /// </summary>
        [DataMember]
        public double CommissionTypeValue { get; set; }

        /// <summary>
        /// 渠道自动获取的签到码ID
        /// </summary>
        [DataMember]
        public long CodeId { get; set; }
    }
}
