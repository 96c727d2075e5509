/*
 * Serves as the base for entities edited locally, adding the NeedUpload flag on top of
 * EntityObjectBase's identity and timestamps.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 支持本地业务编辑的实体类型
    /// </summary>
    [Serializable]
    [DataContractAttribute, JsonObject(MemberSerialization.OptOut)]
    public abstract class SupportLocalEditObjectBase : EntityObjectBase
    {
        /// <summary>
        /// Inherits LocalIdPropertyName and adds NeedUploadPropertyName. Its constructor is public,
        /// unlike the base descriptor's protected one.
        /// </summary>
        public class Descriptor : EntityObjectBase.Descriptor
        {
            public const String NeedUploadPropertyName = "NeedUpload";
            public Descriptor() { }
        }
        /// <summary>
        /// 指明当前对象发生的的改变是否需要保存到服务器端
        /// </summary>
        [JsonIgnore]
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public bool NeedUpload { get; set; }
    }
}
