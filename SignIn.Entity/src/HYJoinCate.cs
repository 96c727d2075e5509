/*
 * Describes a participant category with its registration fields and tickets. Only members marked
 * [DataMember] take part in data-contract serialization, so AddTime and the join-limit dates and
 * count are left out of it. JoinFields and Tickets each create an empty list on first read, so
 * callers can add to them without a null check.
 */
using MongoDB.Bson.Serialization.Attributes;
using SignIn.Common.Attributes;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SignIn.Entity
{
    /// <summary>
    /// 参会人类别
    /// </summary>
    [DataContract]
    public class HYJoinCate
    {
        /// <summary>
        /// 参会人类别ID
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [DataMember]
        public long CateId { get; set; }

        /// <summary>
        /// 参会人类别名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }


        /// <summary>
        /// Public field behind JoinFields. Code that reads it directly can see null where the
        /// property would return an empty list.
        /// </summary>
        public List<CLEventUserJoinField> _JoinFields;

        /// <summary>
        /// 是否启用支付审核功能
        /// </summary>
        [DataMember]
        public bool IsVerify { get; set; }

        /// <summary>
        /// 报名计划须知
        /// </summary>
        [DataMember]
        public string Notes { get; set; }

        /// <summary>
        /// 参会人类别的报名编辑项集合
        /// </summary>
        [DataMember]
        public List<CLEventUserJoinField> JoinFields
        {
            get { if (_JoinFields == null) { _JoinFields = new List<CLEventUserJoinField>(); } return _JoinFields; }
            // Assigning null is allowed; the next read of JoinFields replaces it with a new empty
            // list.
            set { _JoinFields = value; }
        }

        /// <summary>
        /// 参会人类别的门票集合
        /// </summary>
        [DataMember]
        public List<HYTicket> Tickets
        {
            // Same lazy pattern as JoinFields, backed by _Tickets.
            get { if (_Tickets == null) { _Tickets = new List<HYTicket>(); } return _Tickets; }
            set { _Tickets = value; }
        }

        /// <summary>
        /// 报名类别信息填写方式
        /// </summary>
        public enum JoinCateSetInfoType
        {
            /// <summary>
            /// 记名
            /// </summary>
            记名 = 0,
            /// <summary>
            /// 不记名
            /// </summary>
            不记名 = 1
        }
        /// <summary>
        /// 报名类别信息填写方式
        /// </summary>
        [DataMember]
        public JoinCateSetInfoType SetInfoType { get; set; }

        /// <summary>
        /// 报名类别排序id
        /// </summary>
        [DataMember]
        public int SortId { get; set; }
        /// <summary>
        /// 自定义前端报名类别表示颜色
        /// </summary>
        [DataMember]
        public string BtnCustomColor { get; set; }
        private List<HYTicket> _Tickets;
        /// <summary>
        /// These four plain properties do no validation. When unset, the dates are
        /// DateTime.MinValue and the count is 0.
        /// </summary>
        public DateTime AddTime { get; set; }
        public DateTime JoinLimitDateFrom { get; set; }
        public DateTime JoinLimitDateTo { get; set; }
        public int JoinLimitCount { get; set; }
        /// <summary>
        /// 如果该参会人类别是默认类别，就是免费，true代表客户根本看不见这个参会人类别。
        /// 一个活动只能有一个默认类别，默认类别不显示给客户看。
        /// </summary>
        [DataMember]
        public bool IsDefault { get; set; }

        /// <summary>
        ///  选择门票后，是否用美元支付
        /// </summary>
        [DataMember]
        public bool IsUSDollarsPay { get; set; }
    }

}
