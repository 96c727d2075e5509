/*
 * Records one recipient's delivery of a notice. It links to CLNoticeMessage through
 * NoticeMessageID, repeats the business, sender and topic context, and keeps a NoticePostStatus
 * for each channel: email processing, email supplier, email opened, SMS processing, SMS supplier,
 * push and WeiXin. It also has an overall IsSuccess and a failure remark. The SMS payload and the
 * recipient's UserBody are objects marked [Ignore], each mirrored by an Obsolete Sqlite* JSON
 * string marked BsonIgnore whose setter clears the object before parsing.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using static SignIn.Entity.NoticeEnum;

namespace SignIn.Entity
{
    /// <summary>
    /// 通知消息详情，至少应该用于通知详情表NoticeMessageDetail，此实体对象将产生关联表再创建一张表NoticeMessage
    /// </summary>
    public class NoticeMessageDetail : EntityObjectBase
    {
        /// <summary>
        /// 手机发生接收状态
        /// </summary>
        public bool? AppReceiveSuccess
        {
            // Nullable, so it can hold no result as well as true or false.
            get;
            set;
        }

        /// <summary>
        /// 业务ID
        /// </summary>
        public long BusinessID
        {
            get;
            set;
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessType
        {
            get;
            set;
        }

        /// <summary>
        /// 处理Email结果
        /// </summary>
        public NoticePostStatus EmailPostStatus
        {
            // Every NoticePostStatus member starts at Waiting, value 0, on a new detail.
            get;
            set;
        }

        /// <summary>
        /// Email供应商处理结果
        /// </summary>
        public NoticePostStatus EmailSupplierStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Email是否打开
        /// </summary>
        public NoticePostStatus EmailUserOpened
        {
            // EmailUserOpened uses NoticePostStatus rather than a bool.
            get;
            set;
        }

        /// <summary>
        /// 此信息是否发送成功
        /// </summary>
        public bool IsSuccess
        {
            // IsSuccess is a separate flag; it is not computed from the per-channel statuses in
            // this class.
            get;
            set;
        }

        /// <summary>
        /// 通知记录详情ID
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [MongoIndexed]
        public long NoticeDetailID
        {
            get;
            set;
        }

        /// <summary>
        /// 通知消息ID
        /// </summary>
        public long NoticeMessageID
        {
            // Refers to CLNoticeMessage.NoticeMessageID; nothing in this class checks that the
            // parent exists.
            get;
            set;
        }

        /// <summary>
        /// 消息处理结果
        /// </summary>
        public NoticePostStatus PushPostStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 失败原因记录
        /// </summary>
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// 发送人ID
        /// </summary>
        public long SenderUserID
        {
            get;
            set;
        }

        /// <summary>
        /// 短信相关属性
        /// </summary>
        [Ignore]
        public NoticeSMSBody SMSBody
        {
            get;
            set;
        }

        /// <summary>
        /// Sqlite存储用，请使用SMSBody属性
        /// </summary>
        [BsonIgnoreAttribute]
        [Obsolete("Sqlite存储用，请使用SMSBody属性")]
        public string SqliteSMSBody
        {
            get
            {
                return JsonConvert.SerializeObject(this.SMSBody);
            }
            set
            {
                // Clears SMSBody first, so empty or unparsable text leaves it null.
                this.SMSBody = null;
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        this.SMSBody = JsonConvert.DeserializeObject<NoticeSMSBody>(value);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 处理短信结果
        /// </summary>
        public NoticePostStatus SMSPostStatus
        {
            get;
            set;
        }

        /// <summary>
        /// SMS供应商处理结果
        /// </summary>
        public NoticePostStatus SMSSupplierStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 主题类型
        /// </summary>
        public string TopicType
        {
            get;

            set;
        }

        /// <summary>
        /// 尝试次数
        /// </summary>
        public int TryNum
        {
            // TryNum is kept per recipient, separate from the parent message's own TryNum.
            get;

            set;
        }

        /// <summary>
        /// 用户相关属性
        /// </summary>
        [Ignore]
        public UserBody UserBody
        {
            get;

            set;
        }

        /// <summary>
        /// Sqlite存储用，请使用UserBody属性
        /// </summary>
        [BsonIgnoreAttribute]
        [Obsolete("Sqlite存储用，请使用UserBody属性")]
        public string SqliteUserBody
        {
            get
            {
                return JsonConvert.SerializeObject(this.UserBody);
            }
            set
            {
                // Same clear-then-parse rule for UserBody; a null UserBody round-trips through the
                // text null.
                this.UserBody = null;
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        this.UserBody = JsonConvert.DeserializeObject<UserBody>(value);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 处理微信结果
        /// </summary>
        public NoticePostStatus WeixinPostStatus
        {
            get;
            set;
        }
    }
}
