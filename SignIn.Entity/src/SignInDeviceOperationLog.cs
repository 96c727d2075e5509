/*
 * Logs one operation by a sign-in device within an event session: entering or leaving the event or
 * a spot, switching online or offline, or exporting logs. It snapshots the spot, the device code,
 * name and type, the operator's account details, sign-in and attendee counts, and a start time
 * with an optional end time. GetOperationStatusName turns the Status value into display text. The
 * nested OperationStatus enum defines those values along with alias names.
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
    /// 签到设备操作日志实体类
    /// </summary>
    [Serializable]
    [DataContractAttribute, JsonObject(MemberSerialization.OptOut)]
    public class SignInDeviceOperationLog : EntityObjectBase
    {
        /// <summary>
        /// 获取操作状态名称
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string GetOperationStatusName(OperationStatus status)
        {
            // The aliases share values with the named members, so they need no cases of their own;
            // C# rejects two labels with one constant. EnterSpot, which equals 3, returns "进入签到点"
            // just like GoInSignSpot.
            switch (status)
            {
                case OperationStatus.GoInEvent:
                    return "进入会议";
                case OperationStatus.ExitEvent:
                    return "退出会议";
                case OperationStatus.GoInSignSpot:
                    return "进入签到点";
                case OperationStatus.ExitSignSpot:
                    return "退出签到点";
                case OperationStatus.GoOnLineSign:
                    return "切换成在线签到";
                case OperationStatus.GoOffLineSign:
                    return "切换成离线签到";
                case OperationStatus.ExportLogs:
                    return "导出日志记录";
                case OperationStatus.OffLineSignGoIn:
                    return "离线进入签到点";
                case OperationStatus.OffLineSignExit:
                    return "离线退出签到点";
                // None, and any value outside the enum such as (OperationStatus)42, returns "未设置".
                default:
                    return "未设置";
            }
        }
        /// <summary>
        /// EventId, SpotId, SessionId, EventDeviceId and EventDeviceCode carry index markers, while
        /// LogId is marked as the business key instead.
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public Int64 EventId { get; set; }


        /// <summary>
        /// 签到点ID
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public Int64 SpotId { get; set; }

        /// <summary>
        /// 签到点名称
        /// </summary>
        [DataMember]
        public string SpotName { get; set; }

        /// <summary>
        /// 记录会话编号，遵循各个签到设备自己的会话
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public string SessionId { get; set; }

        /// <summary>
        /// 记录编号，自增/全局唯一/不同设备进入会议时生成的ID都不同
        /// </summary>
        [DataMember]
        [BussinessPrimaryKeyProperty]
        public Int64 LogId { get; set; }

        /// <summary>
        /// Has the same name and type as SignInEventDevice's business key EventDeviceId.
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public Int64 EventDeviceId { get; set; }

        /// <summary> 
        ///  签到设备编码 每个设备自己的唯一编码，由产品伊始生成
        /// </summary>
        [DataMember]
        [MongoIndexed]
        [Indexed]
        public string EventDeviceCode { get; set; }


        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember]
        public string EventDeviceName { get; set; }

        /// <summary>
        ///设备类型
        /// </summary>
        [DataMember]
        public SignInEventDevice.EventDeviceType DeviceType { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        [DataMember]
        public OperationStatus Status { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime OperationStartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime? OperationEndTime { get; set; }

        /// <summary>
        /// 成功签到人数 
        /// </summary>
        [DataMember]
        public Int64 SignInCount { get; set; }

        /// <summary>
        /// 操作时签到或会议参会人变动量
        /// </summary>
        [DataMember]
        public Int64 JoinCount { get; set; }


        /// <summary>
        /// 管理员登录名 
        /// </summary>
        [DataMember]
        public string LoginName { get; set; }

        /// <summary>
        /// 管理员账户id
        /// </summary>
        [DataMember]
        public string AccountId { get; set; }

        /// <summary>
        /// 管理员姓名 
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 管理员手机号
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }

        /// <summary>
        /// 是否为管理员
        /// </summary>
        [DataMember]
        public bool IsAdmin { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// Stored as integers. Because aliases share values, Enum.ToString on 1, 3, 4, 5 or 6 may
        /// return either name of the pair, so compare values rather than names.
        /// </summary>
        public enum OperationStatus
        {
            /// <summary>
            /// Zero is the default for a new log's Status and maps to "未设置".
            /// </summary>
            None = 0,
            GoInEvent = 1,
            ExitEvent = 2,
            GoInSignSpot = 3,
            ExitSignSpot = 4,
            GoOnLineSign = 5,
            GoOffLineSign = 6,
            ExportLogs = 7,
            /// <summary>
            /// The offline enter and exit operations are separate values, not aliases of
            /// GoInSignSpot and ExitSignSpot.
            /// </summary>
            OffLineSignGoIn = 8,
            OffLineSignExit = 9,

            // Names the other parts use for these values.
            EnterEvent = GoInEvent,
            /// <summary>
            /// Each alias takes the numeric value of the member it names, so it stores and compares
            /// exactly like that member.
            /// </summary>
            EnterSpot = GoInSignSpot,
            ExitSpot = ExitSignSpot,
            ChangeToOnline = GoOnLineSign,
            ChangeToOffline = GoOffLineSign,
        }


    }
}
