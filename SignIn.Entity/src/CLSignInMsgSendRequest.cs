/*
 * Queues one message send for an event: the text, the source message through MsgId, and the target
 * participants as a single comma-separated string of JoinIds.
 */
using System;
using SignIn.Common.Attributes;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;

namespace SignIn.Entity
{
    /// <summary>
    /// 预留
    /// 会议短信/彩信发送记录
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLSignInMsgSendRequest : EntityObjectBase
    {
        [MongoIndexed]
        [BussinessPrimaryKeyPropertyAttribute]
        public long RequestId { get; set; }
        public long EventId { get; set; }
        //是否签到码模式
        public bool IsSignCode { get; set; }
        public long MsgId { get; set; }
        public string SMSContent { get; set; }
        /// <summary>
        /// 本次发送会议参会人ID(JoinId)列表（以逗号分割）
        /// </summary>
        public string JoinIds { get; set; }

        public bool IsSent { get; set; }

        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime AddTime { get; set; }
        /// <summary>
        /// Nullable unlike AddTime, so a request can exist without a send time; both values read
        /// back from MongoDB as local time.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? SendTime { get; set; }

        public long ReplyCodeId { get; set; }
    }
}
