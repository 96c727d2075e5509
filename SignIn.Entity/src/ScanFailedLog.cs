/*
 * Records one failed sign-in scan: the raw input and any sign-in code, the spot and device it came
 * from, the failure message, code, type and exception, and attendee details where known. It
 * inherits NeedUpload, and each instance gets a GUID as its business key.
 */
using System;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SignIn.Common;
using SignIn.Common.Attributes;
using SignIn.Common.Enums;
using SignIn.SQLite;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    public class ScanFailedLog : SupportLocalEditObjectBase
    {
        /// <summary>
        /// Sets a fresh GUID per object, so two failures logged at the same moment still differ in
        /// LogGUID.
        /// </summary>
        public ScanFailedLog()
        {
            LogGUID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Unlike LogGUID, LogId is not set here and defaults to 0.
        /// </summary>
        [Indexed]
        [DataMember]
        [MongoIndexed]
        public long LogId { get; set; }

        /// <summary>
        /// Key
        /// </summary>
        [Unique]
        [DataMember]
        [BussinessPrimaryKeyProperty]
        [MongoIndexed(Unique = true)]
        public string LogGUID { get; set; }

        /// <summary>
        /// EventId carries no index attributes, unlike SpotId and SignInCode.
        /// </summary>
        [DataMember]
        public long EventId { get; set; }

        [Indexed]
        [DataMember]
        [MongoIndexed]
        public long SpotId { get; set; }

        [DataMember]
        public HYEnum.ScanSpotType SpotType { get; set; }

        [DataMember]
        public string SpotTitle { get; set; }

        [DataMember]
        public string Input { get; set; }

        [Indexed]
        [DataMember]
        public string SignInCode { get; set; }

        [DataMember]
        public SignInDirection Direction { get; set; }

        /// <summary>
        ///扫描时间
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [BsonDateTimeOptions(Kind = DateTimeKind.Local)]
        public DateTime AddTime { get; set; }

        [DataMember]
        public string DeviceCode { get; set; }

        [DataMember]
        public string DeviceName { get; set; }

        [DataMember]
        public string DeviceTypeName { get; set; }

        /// <summary>
        /// 扫描来源
        /// </summary>
        [DataMember]
        public SignFromTypeEnum SignFromType { get; set; }

        [DataMember]
        public string FailedMessage { get; set; }

        [DataMember]
        public MessageCodeType FailedMessageCode { get; set; }

        /// <summary>
        /// The exception object is kept out of BSON and JSON output and has no DataMember. In those
        /// forms only FailedMessage, FailedMessageCode and FailedType describe the failure.
        /// </summary>
        [Ignore]
        [BsonIgnore]
        [JsonIgnore]
        public Exception Error { get; set; }

        [DataMember]
        public ScanFailedType FailedType { get; set; }

        /// <summary>
        /// 参会人姓名
        /// </summary>
        [DataMember]
        public string JoinName { get; set; }

        /// <summary>
        /// 参会人手机号
        /// </summary>
        [DataMember]
        public string JoinMobile { get; set; }

        /// <summary>
        /// 参会人邮箱
        /// </summary>
        [DataMember]
        public string JoinMail { get; set; }

        /// <summary>
        /// 参会人UUID
        /// </summary>
        [DataMember]
        public string JoinUuid { get; set; }

        /// <summary>
        /// 参会人JoinID
        /// </summary>
        [DataMember]
        public long JoinId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// InputFromType is free text, while SignFromType holds the scan source as an enum.
        /// </summary>
        [DataMember]
        public string InputFromType { get; set; }
    }
}
