using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 设备消息
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceMessage : EntityObjectBase
    {
        /// <summary>
        /// 消息体ID
        /// </summary>
        [BussinessPrimaryKeyProperty]
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long MessageBodyId { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        [DataMember]
        public string MessageContent { get; set; }

        /// <summary>
        /// 活动ID
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public long EventId { get; set; }

        /// <summary>
        /// 参会人Id
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public long UserId { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime SendTime { get; set; }
        /// <summary>
        /// 发送消息的设备ID
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public long EventDeviceId { get; set; }
        /// <summary>
        /// 设备编码
        /// </summary>
        [DataMember]
        [Indexed]
        [MongoIndexed]
        public string EventDeviceCode { get; set; }
        /// <summary>
        /// 发送消息的设备名称
        /// </summary>
        [DataMember]
        public string SendEventDeviceName { get; set; }
        /// <summary>
        /// 消息读取状态
        /// </summary>
        [DataMember]
        public MessageStatusEnum MessageStatus { get; set; }

        /// <summary>
        /// 当消息类型为温馨提示时，tip提示名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 当消息类型为温馨提示时，tip手机号码
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }

        /// <summary>
        /// 消息发送给了哪些参会人
        /// </summary>
        /// <value>The type of the send to.</value>
        [DataMember]
        public string SendToUsers { get; set; }

        /// <summary>
        /// 所有接收消息的设备名称集合，每个设备名称用逗号分隔。
        /// 只有接收当前消息的设备登录账号为签到账号，且设备名称不包含逗号与回车，本属性就会显示内容。
        /// 举例：设备名称1,设备名称2
        /// </summary>
        [DataMember]
        public string AllReciveDeviceName { get; set; }
        /// <summary>
        /// 消息发送账号
        /// </summary>
        [DataMember]
        public string AccountName { get; set; }

        /// <summary>
        /// 设备是否已经读取（欢迎、祝贺 才有客户端设备“是否已读取”功能）
        /// </summary>
        [DataMember]
        public bool IsRead { get; set; }
        /// <summary>
        /// 设备读取消息的时间（欢迎、祝贺 才有客户端设备“是否已读取”功能）
        /// </summary>
        [DataMember]
        public DateTime? ReadTime { get; set; }
        /// <summary>
        /// 设备编码
        /// </summary>
        [DataMember]
        public string ReciveDeviceCode { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember]
        public string ReciveDeviceName { get; set; }

        /// <summary>
        /// 设备ID
        /// </summary>
        [DataMember]
        public long ReciveDeviceId { get; set; }
        /// <summary>
        /// 设备登录账号
        /// </summary>
        [DataMember]
        public string ReciveDeviceLoginName { get; set; }


        /// <summary>
        /// 设备消息读取状态
        /// </summary>
        public enum MessageStatusEnum
        {
            /// <summary>
            /// 没有消息
            /// </summary>
            None = 0,
            /// <summary>
            /// 目标签到设备全部没有查看该消息
            /// </summary>
            AllNoRead = 1,
            /// <summary>
            /// 目标签到设备部分查看了消息
            /// </summary>
            PartRead = 2,
            /// <summary>
            /// 目标签到设备全部都查看了消息
            /// </summary>
            AllRead = 3,
            // Names the other parts use for these values.
            AllReaded = AllRead,
            AllUnReaded = AllNoRead,
            PartialReaded = PartRead,
        }
    }
}
