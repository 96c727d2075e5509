using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 消息关系对象
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceMessageRelation : EntityObjectBase
    {
        /// <summary>
        /// 消息关系ID
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long MessageRelationId { get; set; }

        /// <summary>
        /// 消息体ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long MessageBodyId { get; set; }

        /// <summary>
        /// 活动ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long EventId { get; set; }

        /// <summary>
        /// 目标用户ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long UserId { get; set; }

        /// <summary>
        /// 是否已读
        /// </summary>
        [DataMember]
        public bool IsRead { get; set; }


        /// <summary>
        /// 用户读取该消息的时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime ReadTime { get; set; }

        /// <summary>
        /// 接收该消息的设备ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long ReceiveEventDeviceId { get; set; }
        /// <summary>
        /// 接收该消息的设备编码
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string ReceiveEventDeviceCode { get; set; }
        /// <summary>
        /// 接收该消息的设备名称
        /// </summary>
        [DataMember]
        public string ReceiveEventDeviceName { get; set; }
        /// <summary>
        /// 发送设备登录账号
        /// </summary>
        [DataMember]
        public string SendDeviceLoginAccount { get; set; }
        /// <summary>
        /// 发送该消息的设备ID
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long SendEventDeviceId { get; set; }
        /// <summary>
        /// 发送该消息的设备编码
        /// </summary>
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public string SendEventDeviceCode { get; set; }
        /// <summary>
        /// 发送该消息的设备名称
        /// </summary>
        [DataMember]
        public string SendEventDeviceName { get; set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        [DataMember]
        public DateTime SendTime { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        [DataMember]
        public string MessageContent { get; set; }
    }
}
