/*
 * Describes one lucky draw on a wall: its id, type, reason text, creation time, status, draw time
 * and number, prize display flag and its LuckyItem prizes, with WallId as the business key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common.Attributes;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    [Serializable]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class CLLuckyModel : EntityObjectBase
    {
        [DataMember]
        public long LuckyId{ get; set; }
        /// <summary>
        /// 业务主键（用于缓存更新）;像皮肤、裂变等缓存的更新时，需要知道更新的缓存业务主键，这里牵涉到性能问题;取每个实体最合适的缓存某行的业务主键;

        /// 比如皮肤ID，业务主键就应该是皮肤ID;像MongoDB时至少包含2个业务主键  数据库主键ID + 常用业务筛选ID;
        /// </summary>
         [BussinessPrimaryKeyPropertyAttribute]
        [DataMember]
        public string WallId { get; set; }

        [DataMember]
        public int LuckType { get; set; }
        [DataMember]
        public string Reson { get; set; }
        /// <summary>
        /// Json.NET writes this value as an ISO 8601 string.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime CreateTime { get; set; }
        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public int DrawTime { get; set; }

        [DataMember]
        public int DrawNumber { get; set; }

        [DataMember]
        public int IsShowPrize  { get; set; }

        /// <summary>
        /// LuckyItems has no initializer, so it is null until set or deserialized; check it before
        /// iterating.
        /// </summary>
        [DataMember]
        public List<LuckyItem> LuckyItems { get; set; }

    }
}
