/*
 * Serves as the base for persisted entities, giving each one a numeric LocalId, creation and
 * update timestamps set on construction, and an in-memory Tag. Derived types inherit the
 * serializer attributes on these members. The copy constructor and RestoreUneditableProperties let
 * an edited object take over the identity of an older one.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NDatabase.Api;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 业务实体类的基类
    /// </summary>
    [Serializable]
    [DataContractAttribute, JsonObject(MemberSerialization.OptOut)]
    public abstract class EntityObjectBase
    {
        /// <summary>
        /// Backing field for LocalId, so the NDatabase object-id marker and the public key property
        /// refer to one value.
        /// </summary>
        [OID]
        private Int64 _oid;

        /// <summary>
        /// Backing field for Tag, marked NonPersistent for NDatabase to match the JSON and BSON
        /// ignore attributes on Tag.
        /// </summary>
        [NonPersistent]
        private object _tag;

        protected EntityObjectBase()
        {
            // The two stamps read the clock separately, so CreateTime and UpdateTime on a new
            // object can differ by a tick.
            this.CreateTime = System.DateTime.Now;
            this.UpdateTime = System.DateTime.Now;
        }
        protected EntityObjectBase(EntityObjectBase clone)
            : this()
        {
            // A null clone leaves the fresh timestamps from this() and LocalId 0. Otherwise Tag is
            // copied as a reference, not cloned.
            if (clone != null)
            {
                this.CreateTime = clone.CreateTime;
                this.UpdateTime = clone.UpdateTime;
                this.LocalId = clone.LocalId;
                this.Tag = clone.Tag;
            }

        }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 数据库中的原始唯一ID
        /// </summary>
        [AutoIncrement]
        [PrimaryKeyAttribute]
        [BsonId]
        [BsonElement("LocalId")]
        [BsonRepresentation(BsonType.Int64)]
        public Int64 LocalId
        {
            get
            {
                return _oid;
            }
            set
            {
                _oid = value;
            }
        }

        /// <summary>
        /// 最后一次操作时间，对于本地表来说是本地时间，而对于服务器则是数据库服务器的系统时间
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 临时对象数据
        /// </summary>
        [JsonIgnore]
        [Ignore]
        [BsonIgnore]
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }


        /// <summary>
        /// 数据表结构描述类
        /// </summary>
        public class Descriptor
        {
            public const String LocalIdPropertyName = "LocalId";
            protected Descriptor()
            {
            }
        }

        /// <summary>
        /// 保留不可编辑的属性值
        /// </summary>
        /// <param name="oldVersionObject"></param>
        public virtual void RestoreUneditableProperties(EntityObjectBase oldVersionObject)
        {
            // Only LocalId is taken from the older object, and a null older object changes
            // nothing.
            if (oldVersionObject != null) this.LocalId = oldVersionObject.LocalId;
        }

        /// <summary>
        /// 当前运行的实体版本号
        /// </summary>
        public static Version EntityVersion
        {
            get
            {
                // GetExecutingAssembly returns the assembly that holds this class, so this is the
                // entity library's version, not the caller's.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            }
        }


    }
}
