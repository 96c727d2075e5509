/*
 * Holds one sign-in scan record and maps it to SQLite, MongoDB, JSON and DataContract storage.
 * Each new instance gets a fresh GUID string in LogGUID. LogGUID is unique in both SQLite and
 * MongoDB and serves as the business key, so the same record uploaded from several devices
 * collapses to one row. BsonIgnoreExtraElements lets MongoDB documents that carry fields this
 * class lacks load without error. PropertyName gives filter code the string names of selected
 * properties.
 */
using System;
using SignIn.Common.Attributes;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using SignIn.SQLite;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 签到记录
    /// </summary>
    [Serializable]
    [BsonIgnoreExtraElements(true)]
    [JsonObject(MemberSerialization.OptOut), DataContract]
    public class CLScanLog : SupportLocalEditObjectBase
    {
        /// <summary>
        /// Property names for filter conditions.
        /// </summary>
        public static class PropertyName
        {
            /// <summary>
            /// Each constant equals the name of the property it refers to, so renaming a property
            /// without updating its constant breaks any filter that looks the property up by
            /// string.
            /// </summary>
            public const string AddTime = "AddTime";
            public const string DeviceCode = "DeviceCode";
            public const string Direction = "Direction";
            public const string EventId = "EventId";
            public const string JoinId = "JoinId";
            public const string LogGUID = "LogGUID";
            public const string ShouldScan = "ShouldScan";
            public const string SpotId = "SpotId";
            public const string UUId = "UUId";
        }

        /// <summary>
        /// Json.NET runs this constructor before assigning properties, so a stored LogGUID replaces
        /// the generated one. DataContractSerializer does not run constructors, so with it LogGUID
        /// comes only from the payload.
        /// </summary>
        public CLScanLog()
        {
            LogGUID = Guid.NewGuid().ToString();
        }

        //手机号或工号
        [DataMember]
        public string UUId { get; set; }

        //一个设备标识，以唯一确定一条签到记录，同一个场次多个设备上传重复的记录时，要以此进行去重
        [Unique]
        [BussinessPrimaryKeyPropertyAttribute]
        [MongoIndexed(Unique = true)]
        [DataMember]
        public string LogGUID { get; set; }

        //服务器端唯一编号，主要是方便增量推送，主要在手机端用此ID判断与服务器哪些数据需要同步
        [MongoIndexed]
        [Indexed]
        [DataMember]
        public long LogId { get; set; }

        [DataMember]
        public long EventId { get; set; }

        //此与签到码类型是一样的，与SignCode表TypeId关联，不过这是实际签到时读取签到码的记录，存用户的实际签到情况。
        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long SpotId { get; set; }

        [DataMember]
        public int ScanCounting { get; set; }

        [Indexed]
        [DataMember]
        public string SignInCode { get; set; }

        [Indexed]
        [MongoIndexed]
        [DataMember]
        public long JoinId { get; set; }

        [DataMember]
        public string RealName { get; set; }

        /// <summary>
        /// Written to JSON as ISO 8601 text; the MongoDB driver stores the instant in UTC and
        /// converts it back to local time on read.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        [DataMember]
        public DateTime AddTime { get; set; }

        [DataMember]
        public bool SendFiles { get; set; }

        [DataMember]
        public bool ShouldScan { get; set; }


        /// <summary>
        /// 该参会人在其他签到点的签到点ID
        /// </summary>
        [DataMember]
        public long CLJoinId { get; set; }

        [DataMember]
        public long DeviceId { get; set; }

        [DataMember]
        public string DeviceCode { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string SpotTitle { get; set; }

        [DataMember]
        public bool IsRepeat { get; set; }

        [DataMember]
        public string DeviceName { get; set; }


        /// <summary>
        /// 签到方式
        /// </summary>
        [DataMember]
        public SignFromTypeEnum SignFromType { get; set; }

        /// <summary>
        /// Maps SignFromType to a display label through the switch; any value without a case,
        /// including undefined numeric values, yields an empty string rather than throwing.
        /// </summary>
        public string GetSignFromTypeName()
        {
            switch (this.SignFromType)
            {
                case SignFromTypeEnum.OnLineSignIn:
                    return "在线签到";
                case SignFromTypeEnum.OffLineSignIn:
                    return "离线签到";
                case SignFromTypeEnum.WeiXinSignIn:
                    return "微信签到";
                case SignFromTypeEnum.AutoSignIn:
                    return "智能签到";
                case SignFromTypeEnum.SelectSignIn:
                    return "打勾签到";
                default:
                    return "";
            }
        }

        //对于此条记录同一天扫描出入的记即但，如果不是同一天扫描的则都按进入来扫描,在统计中有用
        [DataMember]
        public SignInDirection Direction { get; set; }

        [DataMember]
        public string DeviceTypeName { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }


        [DataMember]
        public string InputFromType { get; set; }
    }
}
