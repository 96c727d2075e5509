using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Collections.Generic;

namespace SignIn.Entity
{
    /// <summary>
    /// 企业用户对象
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLUser : EntityObjectBase
    {
        /// <summary>
        /// 用户ID（主键）
        /// </summary>
        /// <value>The user identifier.</value>
        [MongoIndexed]
        [BussinessPrimaryKeyProperty]
        public long UserId { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        /// <value>The name of the nick.</value>
        public string NickName { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        /// <value>The name of the real.</value>
        public string RealName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        /// <value>The mobile.</value>
        [MongoIndexed]
        public string Mobile { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        /// <value>The mail.</value>
        [MongoIndexed]
        public string Email { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        /// <value>The type of the pass.</value>
        public string Password { get; set; }
        /// <summary>
        /// 是否是企业用户
        /// </summary>
        /// <value><c>true</c> if this instance is vip; otherwise, <c>false</c>.</value>
        public bool IsVIP { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        /// <value>The charge.</value>
        public decimal Charge { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        /// <value>The present.</value>
        public decimal Present { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        /// <value>The access token.</value>
        public string AccessToken { get; set; }
        /// <summary>
        /// 秘钥
        /// </summary>
        /// <value>The access token secret.</value>
        public string AccessTokenSecret { get; set; }
        /// <summary>
        /// 指示该客户信息是否是个代理客户
        /// </summary>
        public bool IsAgentClient { get; set; }
        /// <summary>
        /// 代理客户ID
        /// </summary>
        public long Agent { get; set; }

        /// <summary>
        /// 客户服务结束时间（当前时间往后的300天）
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime ServiceEndTime { get; set; }
        /// <summary>
        /// 客户的短信数量，软件限制发送短信请求用
        /// </summary>
        public int SMSCount { get; set; }
        /// <summary>
        /// 客户的短信数量，软件限制发送短信请求用
        /// </summary>
        public int EDMCount { get; set; }

        /// <summary>
        /// 短信邮件账户余额
        /// </summary>
        [TargetVersion("5.x")]
        public decimal SmsMailCharge { get; set; }

        /// <summary>
        /// 企业账户余额
        /// </summary>
        [TargetVersion("5.x")]
        public decimal CompanyCharge { get; set; }

        /// <summary>
        /// 充值地址
        /// </summary>
        [TargetVersion("5.x")]
        public string RechargeUrl { get; set; }

        /// <summary>
        /// 信用额度
        /// </summary>
        [TargetVersion("5.x")]
        public decimal CreditLimit { get; set; }

        /// <summary>
        /// 信用费用
        /// </summary>
        [TargetVersion("5.x")]
        public decimal CostCreditLimit { get; set; }

        /// <summary>
        /// 企业LOGO地址
        /// </summary>
        [TargetVersion("5.x")]
        public string LogoUrl { get; set; }

        /// <summary>
        /// 生效时间 
        /// </summary>
        [TargetVersion("5.x")]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? StartLogoDate { get; set; }
        
        /// <summary>
        /// 失效时间
        /// </summary>
        [TargetVersion("5.x")]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? EndLogoDate { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        [TargetVersion("5.x")]
        public long CompanyId { get; set; }

        /// <summary>
        /// 前端到场后是否隐藏关联手机号
        /// </summary>
        [TargetVersion("5.6.8.x")]
        public bool InvisibleFullMobile { get; set; }

        private List<UserPermission> _userPermissions;

        /// <summary>
        /// 账号权限列表
        /// </summary>
        [Ignore]
        public List<UserPermission> UserPermissions
        {
            // Lazy creation means the getter never returns null, even after null is assigned, so
            // the JSON getter below always writes an array.
            get { if (_userPermissions == null) { _userPermissions = new List<UserPermission>(); } return _userPermissions; }
            set { _userPermissions = value; }
        }

        /// <summary>
        /// Sqlite存储用，请用UserPermissions属性
        /// </summary>
        [Obsolete("Sqlite存储用，请用UserPermissions属性")]
        [BsonIgnore]
        public string SqliteUserPermissions
        {
            get
            {
                // An empty permission list is written as "[]" rather than an empty string; the
                // setter reads both back as an empty list.
                return JsonConvert.SerializeObject(UserPermissions);
            }
            set
            {
                // Any parse failure is swallowed, which leaves UserPermissions as it was before
                // the assignment and stops a bad stored value from aborting the load of the whole
                // row.
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        UserPermissions = new List<UserPermission>();
                    }
                    else
                    {
                        // A JSON "null" deserializes to null, but the getter then turns it into an
                        // empty list on the next read.
                        UserPermissions = JsonConvert.DeserializeObject<List<UserPermission>>(value);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 登录过期时间（当前时间往后的N小时）
        /// </summary>
        public double LoginTimeoutHours { get; set; }
    }
}
