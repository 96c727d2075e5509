/*
 * Records one card read at an event spot: the card number, the event and spot ids, whether it was
 * read in auto mode, whether it has been processed, the linked check-in log id, the check-in time
 * and the matched attendee. Json.NET serializes every public member.
 */
using System;

namespace SignIn.Entity
{
    [Serializable]
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptOut)]
    public class CLCardLog : EntityObjectBase
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardId
        {
            get;
            set;
        }
        /// <summary>
        /// 会议Id
        /// </summary>
        public long EventId
        {
            get;
            set;
        }
        /// <summary>
        /// 会场编号
        /// </summary>
        public long SpotId
        {
            get;
            set;
        }
        /// <summary>
        /// 是否自动模式下
        /// </summary>
        public bool AutoMode
        {
            get;
            set;
        }
        /// <summary>
        /// 是否已执行
        /// </summary>
        public bool IsDone
        {
            get;
            set;
        }
        /// <summary>
        /// 关联的签到Id
        /// </summary>
        public long LogId
        {
            get;
            set;
        }
        /// <summary>
        /// 签到时间
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime CheckTime
        {
            get;
            set;
        }

        /// <summary>
        /// 卡片匹配的会议人员
        /// </summary>
        public CLEventUserJoin User
        {
            // Holds the whole attendee object rather than an id, so serializers write it nested
            // inside the log.
            get;set;
        }
    }
}
