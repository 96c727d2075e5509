using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using MongoDB.Bson;
using System;

namespace SignIn.Entity
{
    /// <summary>
    /// 活动实体
    /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]5，
    /// [Version(1.2.0)]
    /// [Version_LastChanged("2017-07-06")]
    /// </summary>
    public class CLEventRecent : EntityObjectBase
    {
        /// <summary>
        /// 活动标识
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]6.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// 该活动记录是创建者标识
        /// [版本号(1.0.x一型，1.1.x二型，1.2.x三型，1.3.x四型)]7.1，
        /// [Version(1.2.0)]
        /// [Version_LastChanged("2017-07-06")]
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// MongoDB stores this value in UTC, and the driver converts it to local time when it is
        /// read back, as it does for the event's DateFrom and DateTo.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime AddTime { get; set; }
    }
}
