/*
 * Models a notice job and its payloads. CLNoticeMessage is one notice, holding business context,
 * sender, topic, process status, receiver, success and failure counts, retry count, and an email
 * or SMS body. NoticeEmailBody, NoticeSMSBody and NoticePushBody carry per-channel content. Each
 * body object is marked [Ignore] and paired with an Obsolete Sqlite* string marked BsonIgnore that
 * converts it to and from JSON, so MongoDB sees the object while the string holds JSON text.
 * Assigning a Sqlite* string first clears the body, so empty or malformed JSON leaves it null.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Collections.Generic;
using static SignIn.Entity.NoticeEnum;

namespace SignIn.Entity
{
    /// <summary>
    /// 通知消息，至少应该用于通知表NoticeMessage
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLNoticeMessage : EntityObjectBase
    {
        /// <summary>
        /// 业务ID(可能对应于企业，会议，用户等)
        /// </summary>
        public long BusinessID
        {
            get;

            set;
        }

        /// <summary>
        /// 产生日期
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime CreateTime
        {
            // CreateTime is not nullable, so left unset it is DateTime.MinValue. Json.NET writes
            // it in ISO 8601 form, and MongoDB returns it as local time.
            get;

            set;
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessType
        {
            // BusinessType is free text rather than NoticeEnum.NoticeBusinessType, so no value is
            // rejected here.
            get;

            set;
        }

        /// <summary>
        /// Free-text note that sits beside NoticeProcessStatus; nothing in this class keeps the two
        /// in step.
        /// </summary>
        public string CurrentProcessStatusRemark
        {
            get;
            set;
        }

        /// <summary>
        /// 邮件相关的信息
        /// </summary>
        [Ignore]
        public NoticeEmailBody EmailBody
        {
            get;
            set;
        }

        /// <summary>
        /// Sqlite存储用，请使用EmailBody属性
        /// </summary>
        [Obsolete("Sqlite存储用，请使用EmailBody属性")]
        [BsonIgnoreAttribute]
        public string SqliteEmailBody
        {
            get
            {
                // A null EmailBody serializes to the text null, and the setter maps that back to
                // null.
                return JsonConvert.SerializeObject(this.EmailBody);
            }
            set
            {
                // Clearing first means an empty value, or JSON that fails to parse, leaves
                // EmailBody null rather than its previous value. This differs from the
                // CLPrintGroup twins, which keep the old value on bad input.
                this.EmailBody = null;
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        this.EmailBody = JsonConvert.DeserializeObject<NoticeEmailBody>(value);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 是否是批量发送
        /// </summary>
        public bool? IsBulkSend
        {
            // IsBulkSend has three states: null when never set, true, or false.
            get;

            set;
        }

        /// <summary>
        /// 上次数量时间
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? LastFetchTime
        {
            get;

            set;
        }

        /// <summary>
        /// 通知ID
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [MongoIndexed]
        public long NoticeMessageID
        {
            // Business key of the notice; NoticeMessageDetail.NoticeMessageID refers back to it.
            get;

            set;
        }

        /// <summary>
        /// 处理流程状态
        /// </summary>
        public NoticeProcessStatus NoticeProcessStatus
        {
            // On a new object this is WaitReview, the enum's 0 member.
            get;

            set;
        }

        /// <summary>
        /// 消息发送紧急程度
        /// </summary>
        public string Priority
        {
            get;

            set;
        }

        /// <summary>
        /// 具体失败人数
        /// </summary>
        public int RealFailNumForReceiver
        {
            // The two result counts are int while ReceiverNums is Int64, and nothing in this class
            // checks that they add up.
            get;

            set;
        }

        /// <summary>
        /// 具体成功人数
        /// </summary>
        public int RealSuccessNumForReceiver
        {
            get;

            set;
        }

        /// <summary>
        /// 接收人数
        /// </summary>
        public Int64 ReceiverNums
        {
            get;

            set;
        }

        /// <summary>
        /// 发送人
        /// </summary>
        public long SenderUserID
        {
            get;

            set;
        }

        /// <summary>
        /// 每个任务完成后回调的URL，其中会传入当前任务ID，此URL将用于继续执行后续任务(类似\/ControlTopic.ashx）
        /// </summary>
        public string SingleFinishURL
        {
            // A URL string kept as is; nothing in this class calls it.
            get;

            set;
        }

        /// <summary>
        /// 短信相关的信息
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
                // Follows the same clear-then-parse rule as SqliteEmailBody, so bad or empty text
                // leaves SMSBody null.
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
        /// 主题类型
        /// </summary>
        public string TopicType
        {
            // TopicType is a string, so NoticeTopicType values are stored in whatever text form
            // the caller writes.
            get;

            set;
        }

        /// <summary>
        /// 尝试次数
        /// </summary>
        public int TryNum
        {
            // TryNum starts at 0, and this class never increments it.
            get;

            set;
        }
    }

    /// <summary>
    /// Email payload holding content, title, sender display name, recipient address, attachment
    /// paths, importance and a review refusal reason. FilePaths is null unless assigned.
    /// </summary>
    public class NoticeEmailBody
    {
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string Content
        {
            get;

            set;
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName
        {
            get;

            set;
        }

        /// <summary>
        /// 发送条数
        /// </summary>
        public int EmailNums
        {
            get;

            set;
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public List<string> FilePaths
        {
            get;

            set;
        }

        /// <summary>
        /// 邮件优先级
        /// </summary>
        public NoticeImportance Importance
        {
            get;

            set;
        }

        /// <summary>
        /// 审核不成功的提示
        /// </summary>
        public string RefuseReason
        {
            get;

            set;
        }

        /// <summary>
        /// 邮件主题
        /// </summary>
        public string Title
        {
            get;

            set;
        }

        /// <summary>
        /// 目标电子邮箱地址
        /// </summary>
        public string ToEmail
        {
            get;

            set;
        }
    }

    /// <summary>
    /// Push payload with a title, content and a display count.
    /// </summary>
    public class NoticePushBody
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get;

            set;
        }

        /// <summary>
        /// 显示条数
        /// </summary>
        public int DisplayNum
        {
            get;

            set;
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get;

            set;
        }
    }

    /// <summary>
    /// SMS payload holding the text, recipient, importance, count, display name and refusal reason,
    /// plus channel-side results: message id, push result, status, supplier result, report time and
    /// a detail string.
    /// </summary>
    public class NoticeSMSBody
    {
        /// <summary>
        /// 短信内容
        /// </summary>
        public string Content
        {
            get;

            set;
        }

        /// <summary>
        /// 短信优先级
        /// </summary>
        public NoticeImportance Importance
        {
            get;

            set;
        }

        /// <summary>
        /// 审核不成功的提示
        /// </summary>
        public string RefuseReason
        {
            get;

            set;
        }

        /// <summary>
        /// 发送条数
        /// </summary>
        public int SMSNums
        {
            get;

            set;
        }

        /// <summary>
        /// 目标手机号码
        /// </summary>
        public string ToMobilePhone
        {
            get;

            set;
        }

        public string ChannelMessageId
        {
            get;

            set;
        }

        public string ChannelPushResult
        {
            get;

            set;
        }

        /// <summary>
        /// ChannelSuccess reuses NoticePostStatus, so it is Waiting (0) until set.
        /// </summary>
        public NoticePostStatus ChannelSuccess
        {
            get;

            set;
        }

        public string SMSDisplayName
        {
            get;

            set;
        }

        public string SupplierResult
        {
            get;

            set;
        }

        /// <summary>
        /// Nullable, and null until a report time is assigned.
        /// </summary>
        public DateTime? ChannelReportTime
        {
            get;

            set;
        }

        public string ChannelDetailStr
        {
            get;

            set;
        }
    }
}
