/*
 * Carries the minimal per-participant sign-in state returned to the UI: participant ids, whether
 * the participant signed in, and a nullable sign-in time written to JSON as ISO 8601.
 */
using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 签到数据管理时实时回传给UI界面的签到列表足量数据实体
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLSmallUser
    {
        public long JoinId { get; set; }

        public long Id { get; set; }

        [DataMember]
        public bool IsSignIn { get; set; }

        [JsonConverter(typeof(IsoDateTimeConverter))]
        [DataMember]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? SignInTime { get; set; }

    }
}
