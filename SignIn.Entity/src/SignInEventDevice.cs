/*
 * Describes one device taking part in an event's sign-in: its code and name, its type, its current
 * status, the last spot it entered with that spot's name, its last operation time and the
 * signed-in operator. GetDeviceStatusName turns DeviceStatus into display text.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common.Attributes;
using SignIn.SQLite;
using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 签到设备信息
    /// </summary>
    [Serializable]
    [DataContractAttribute, JsonObject(MemberSerialization.OptOut)]
    public class SignInEventDevice : EntityObjectBase
    {
        /// <summary>
        /// The values after InEvent follow implicitly, so OnLineSign is 2 and OffLineSign is 3.
        /// Inserting a member between them would renumber stored values.
        /// </summary>
        public enum EventDeviceStatus
        {
            None = 0,
            InEvent = 1,
            OnLineSign,
            OffLineSign
        }

        /// <summary>
        /// Pc is 1, Android 2 and iOS 3. SignInDevice is an alias equal to Pc, so it stores and
        /// compares as 1.
        /// </summary>
        public enum EventDeviceType
        {
            None = 0,
            Pc,
            Android,
            iOS,
            // Names the other parts use for these values.
            SignInDevice = Pc,
        }

        /// <summary>
        /// 签到设备编号ID
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyProperty]
        public Int64 EventDeviceId { get; set; }

        /// <summary>
        /// 会议ID
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public Int64 EventId { get; set; }


        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember]
        public string EventDeviceName { get; set; }

        /// <summary>
        /// 签到设备编码 每个设备自己的唯一编码，由产品伊始生成
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public string EventDeviceCode { get; set; }

        /// <summary>
        /// 最后进入的签到点
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public Int64 LastSpotId { get; set; }

        /// <summary>
        /// 最后进入的签到点名称
        /// </summary>
        [DataMember]
        public string SpotName { get; set; }


        /// <summary>
        /// 设备最后操作时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime LastOperationTime { get; set; }


        /// <summary>
        /// SignInDeviceOperationLog also uses this enum type for its DeviceType.
        /// </summary>
        [DataMember]
        public EventDeviceType DeviceType { get; set; }
        /// <summary>
        /// A new device starts with DeviceStatus None (0).
        /// </summary>
        [DataMember]
        public EventDeviceStatus DeviceStatus { get; set; }


        /// <summary>
        /// 管理员登录名 
        /// </summary>
        [DataMember]
        public string LoginName { get; set; }

        /// <summary>
        /// 管理员账户Id
        /// </summary>
        [DataMember]
        public Int64 LoginUserId { get; set; }

        /// <summary>
        /// 是否为管理员
        /// </summary>
        [DataMember]
        public bool IsAdmin { get; set; }
        /// <summary>
        /// 获取设备状态名称
        /// </summary>
        /// <returns></returns>
        public string GetDeviceStatusName()
        {
            // None and any undefined value fall to the default text "已退出会议", so a device whose
            // status was never set reads the same as one that left the event. InEvent returns
            // "未进签到点".
            switch (DeviceStatus)
            {
                case EventDeviceStatus.InEvent:
                    return "未进签到点";
                case EventDeviceStatus.OffLineSign:
                    return "离线签到中";
                case EventDeviceStatus.OnLineSign:
                    return "在线签到中";
                default:
                    return "已退出会议";
            }

        }
    }
}
