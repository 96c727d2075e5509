/*
 * Holds one contact registered for an event. It carries identity (name, mobile phone with its
 * country code in GlobalRoaming, email, company), the owning EventId, and registration settings
 * such as Category, MaxJoinCount and Enabled. It also holds WeiXin OpenId/AppId binding and
 * running totals of users, prints and sign-ins. JoinContactId is the business key, and it,
 * MobilePhone and RealName carry MongoIndexed for lookups. Every member is a plain auto-property
 * with no validation, so null strings and zero counts are all accepted.
 */
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 参会人联系信息
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    [DataContract]
    public class CLJoinContact : SupportLocalEditObjectBase
    {

        /// <summary>
        /// 公司名称
        /// </summary>
        [DataMember]
        public string Company
        {
            get;
            set;
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        [DataMember]
        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// 会议Id
        /// </summary>
        [DataMember]
        public long EventId
        {
            get;
            set;
        }

        /// <summary>
        /// 参会人联系信息id
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [DataMember]
        [MongoIndexed]
        public long JoinContactId
        {
            get;
            set;
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        [DataMember]
        [MongoIndexed]
        public string MobilePhone
        {
            get;
            set;
        }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        [DataMember]
        [MongoIndexed]
        public string RealName
        {
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remarks
        {
            get;
            set;
        }

        /// <summary>
        /// 是否禁止取票
        /// </summary>
        [DataMember]
        public int IsForbbitFetchTickets
        {
            // Stored as an int, not a bool; this class gives no meaning to particular values and
            // defaults it to 0.
            get;
            set;
        }

        /// <summary>
        /// 身份类型(对应于会议表中JoinForFeeTxtString的分隔项的某一项)
        /// </summary>
        [DataMember]
        public string Category
        {
            get;
            set;
        }

        /// <summary>
        /// 报名时所用的登录账号
        /// </summary>
        [DataMember]
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// 最大参加次数
        /// </summary>
        [DataMember]
        public int MaxJoinCount
        {
            // MaxJoinCount is not enforced anywhere in this class; an unset value is 0.
            get;
            set;
        }

        /// <summary>
        /// 此联系人是否启用
        /// </summary>
        [DataMember]
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// 微信公众账号OpenId
        /// </summary>
        [DataMember]
        public string WeiXinOpenId
        {
            get;
            set;
        }

        /// <summary>
        /// 微信公众账号AppId
        /// </summary>
        [DataMember]
        public string WeiXinAppId
        {
            get;
            set;
        }

        /// <summary>
        /// 国家区号
        /// </summary>
        [DataMember]
        public string GlobalRoaming
        {
            get;
            set;
        }

        /// <summary>
        /// 所有观众
        /// </summary>
        [DataMember]
        public int AllUserCount
        {
            // AllUserCount, AllPrintedCount and AllSignedCount are stored totals, not computed
            // from other members, so they change only when something assigns them.
            get;
            set;
        }

        /// <summary>
        /// 总打印次数
        /// </summary>
        [DataMember]
        public int AllPrintedCount
        {
            get;
            set;
        }

        /// <summary>
        /// 总签到入场次数
        /// </summary>
        [DataMember]
        public int AllSignedCount
        {
            get;
            set;
        }

        /// <summary>
        /// 是否已经删除
        /// </summary>
        [DataMember]
        public bool IsDeleted
        {
            // A contact marked deleted is still a complete object; the flag defaults to false.
            get;
            set;
        }
    }
}
