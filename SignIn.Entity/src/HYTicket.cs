using MongoDB.Bson.Serialization.Attributes;
using SignIn.Common.Attributes;
using System;
using System.Runtime.Serialization;
namespace SignIn.Entity
{
    /// <summary>
    /// 门票，收费门票最好是因特殊情况而存在的那种
    /// </summary>
    [DataContract]
    public class HYTicket
    {
        /// <summary>
        /// 门票类型
        /// </summary>
        public enum TicketType
        {
            /// <summary>
            /// 门票
            /// </summary>
            普通 = 0,
            /// <summary>
            /// 门桌
            /// </summary>
            团体=10
        }

        /// <summary>
        /// 门票类型
        /// </summary>
        [DataMember]
        public TicketType Type { get; set; }
        /// <summary>
        /// 门票ID
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [DataMember]
        public long TicketId { get; set; }

        /// <summary>
        /// 门票标题
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// 门票摘要
        /// </summary>
        [DataMember]
        public string Summary { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        [DataMember]
        public double Price { get; set; }

    }

}
