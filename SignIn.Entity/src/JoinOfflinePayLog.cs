/*
 * Records one offline payment action on a participant's registration. The constructor puts a fresh
 * GUID string in LogGuid, which is marked unique and as the business key, so every log is its own
 * record even for the same participant. CreateNewLog copies the participant's identity and ticket
 * fields into a new log. The payment amounts, remark, invoice flag, commodity JSON and operator
 * are left for the caller to fill.
 */
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 参会人线下支付操作-log记录
    /// </summary>
    public class JoinOfflinePayLog : SupportLocalEditObjectBase
    {
        /// <summary>
        /// 活动端的活动报名参会人支付操作Log的构造函数
        /// </summary>
        public JoinOfflinePayLog()
        {
            //此处必须设置Guid值，否则记录重复性问题。
            LogGuid = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// log ID
        /// </summary>
        [IndexedAttribute]
        [MongoIndexed]
        [DataMember]
        public long LogId { get; set; }

        /// <summary>
        /// log的唯一标识
        /// </summary>
        [Unique]
        [MongoIndexed]
        [DataMember]
        [BussinessPrimaryKeyProperty]
        public string LogGuid { get; set; }

        /// <summary>
        /// 活动ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long EventId { get; set; }

        /// <summary>
        /// 参会人ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long JoinId { get; set; }
        /// <summary>
        /// 参会人统一标识
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string JoinUuid { get; set; }

        /// <summary>
        /// true代表该参会人的类别选择门票后，是选择用美元支付门票
        /// </summary>
        [DataMember]
        public bool CateIsUSDollarsPay { get; set; }
        /// <summary>
        /// 参会人报名的门票ID
        /// </summary>
        [DataMember]
        public long TicketId { get; set; }

        /// <summary>
        /// 参会人报名的门票标题
        /// </summary>
        [DataMember]
        public string TicketTitle { get; set; }

        /// <summary>
        ///门票价格
        /// </summary>
        [DataMember]
        public double TicketPrice { get; set; }
        /// <summary>
        /// 报名参会人应支付的资金
        /// </summary>
        [DataMember]
        public double? NeedPayMoney { get; set; }

        /// <summary>
        /// 报名参会人真实支付的资金(以支付宝、微信等第三方真实到账的金额为准)
        /// </summary>
        [DataMember]
        public double? RealPayMoney { get; set; }
        /// <summary>
        /// 线下支付的备注
        /// </summary>
        [DataMember]
        public string RealPayRemark { get; set; }

        /// <summary>
        /// 该参会人是否已开发票
        /// </summary>
        [DataMember]
        public bool NeedInvoice { get; set; }
        /// <summary>
        ///  参会人报名的商品的JSON对象
        /// </summary>
        [DataMember]
        public string CommdityValuesJson { get; set; }

        /// <summary>
        /// 操作人账户名称
        /// </summary>
        [DataMember]
        public string OperateUserName { get; set; }
        /// <summary>
        /// 操作人账户ID
        /// </summary>
        [DataMember]
        public long OperateUserId { get; set; }

        /// <summary>
        /// 创建新支付操作记录
        /// </summary>
        /// <param name="join">参会人实体对象</param>
        /// <returns>返回新支付操作记录对象</returns>
        public static JoinOfflinePayLog CreateNewLog(CLEventUserJoin join)
        {
            // The object initializer runs after the constructor, so LogGuid is already set when
            // these fields are copied. LogId stays 0, CateIsUSDollarsPay stays false, and
            // NeedPayMoney and RealPayMoney stay null. A null join throws NullReferenceException
            // at the first property read.
            var log = new JoinOfflinePayLog()
            {
                JoinId = join.JoinId,
                JoinUuid = join.uuid,
                EventId = join.EventId,
                TicketId = join.TicketId,
                TicketTitle = join.TicketTitle,
                TicketPrice = join.TicketPrice
            };
            // Nothing here stores the log. Two calls for the same join return two logs with
            // different LogGuid values and the same copied ticket data.
            return log;
        }

    }
}
