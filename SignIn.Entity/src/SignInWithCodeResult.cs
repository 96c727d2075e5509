/*
 * Carries the outcome of a code scan at a spot: whether scanning was allowed and succeeded, and
 * the code and raw input. It also holds the matched users and scan logs, counts, direction,
 * device, print permission, and a message with its MessageCodeType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Common.Enums;

namespace SignIn.Entity
{
    /// <summary>
    /// 扫描二维码后的结果
    /// </summary>
    [DataContract]
    public class SignInWithCodeResult : EntityObjectBase
    {
        [DataMember]
        public bool CanScan { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContract serialization leaves it out and the value
        /// stays with the side that set it.
        /// </summary>
        public bool IsSpotCanScanMaxCount { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Input { get; set; }

        [DataMember]
        public long EventId { get; set; }

        [DataMember]
        public bool IsRepeat { get; set; }

        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public long LogId { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public MessageCodeType MessageCode { get; set; }

        [DataMember]
        public long ScanCounting { get; set; }

        /// <summary>
        /// Typed as HYEnum.Qd, while InputFromType below holds the searched field as a string.
        /// </summary>
        [DataMember]
        public HYEnum.Qd SearchField { get; set; }

        [DataMember]
        public long SpotId { get; set; }

        [DataMember]
        public List<CLEventUserJoin> UserList { get; set; }


        [DataMember]
        public string DeviceCode { get; set; }

        [DataMember]
        public bool IsFromTouch { get; set; }

        [DataMember]
        public SignInDirection Direction { get; set; }

        [DataMember]
        public List<CLScanLog> ScanLogs { get; set; }

        [DataMember]
        public bool CanPrint { get; set; }
        /// <summary>
        /// 不限制打印错误消息
        /// </summary>
        [DataMember]
        public string NotAllowPrintErrorMessage { get; set; }

        /// <summary>
        /// 查询字段，1.姓名 2.身份证 3.邮箱 4.手机号码 5.区域码
        /// </summary>
        [DataMember]
        public string InputFromType { get; set; }

        /// <summary>
        /// Left out of JSON by JsonIgnore and out of DataContract output by having no DataMember,
        /// so the exception object is not written out with the result.
        /// </summary>
        [JsonIgnore]
        public System.Exception LastError { get; set; }
    }
}
