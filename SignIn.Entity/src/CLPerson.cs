/*
 * Holds one participant's profile on a wall: nickname, mobile, photo, user types and group, sex
 * and status, plus per-feature participation flags, counters and timestamps. UserId serves as the
 * business key and is also marked Unique.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common.Attributes;
using SignIn.SQLite;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLPerson : EntityObjectBase
    {
        /// <summary>
        /// 业务主键（用于缓存更新）;像皮肤、裂变等缓存的更新时，需要知道更新的缓存业务主键，这里牵涉到性能问题;取每个实体最合适的缓存某行的业务主键;
        /// 比如皮肤ID，业务主键就应该是皮肤ID;像MongoDB时至少包含2个业务主键  数据库主键ID + 常用业务筛选ID;
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyPropertyAttribute]
        [Unique]
        public string UserId { get; set; }
        [DataMember]
        public string NickName { get; set; }
        [DataMember]
        public string WallId { get; set; }
        [DataMember]
        public string Mobile { get; set; }
        [DataMember]
        public string Photo { get; set; }
        [DataMember]
        public string UserTypes { get; set; }
        [DataMember]
        public int Status { get; set; }
        /// <summary>
        /// IsSignin, IsLucky, IsVote and IsGuess are int flags rather than bools; nothing here
        /// limits them to 0 or 1.
        /// </summary>
        [DataMember]
        public int IsSignin { get; set; }
        [DataMember]
        public int IsLucky { get; set; }
        [DataMember]
        public int IsVote { get; set; }
        [DataMember]
        public int IsGuess { get; set; }
        [DataMember]
        public int ContentNums { get; set; }
        [DataMember]
        public string VoteItemIds { get; set; }
        [DataMember]
        public int GueesDetailNums { get; set; }
        [DataMember]
        public string UserGroup { get; set; }

        [DataMember]
        public int Sex { get; set; }
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// UpdateTimeLong is stored beside UpdateTime and is not derived from it, so code that
        /// changes one must set the other itself.
        /// </summary>
        [DataMember]
        public long UpdateTimeLong { get; set; }

        /// <summary>
        /// AddTime has no DataMember, so it is missing from DataContractSerializer output, though
        /// Json.NET writes it in ISO 8601 form.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime AddTime { get; set; }
    }
}
