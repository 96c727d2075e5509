/*
 * Carries the result of a WeChat sign-in: the event and spot ids, the authorization code, the
 * matched CLEventUserJoin and its CLScanLog, a repeat flag, and whether printing is allowed, with
 * a message when it is not.
 */
using System.Runtime.Serialization;

namespace SignIn.Entity.SelfServiceMachine
{
    /// <summary>
    /// 微信签到结果
    /// </summary>
    [DataContract]
    public class WxSignInResult : EntityObjectBase
    {
        /// <summary>
        /// Every property here is a DataMember, so DataContract serialization sends all of them,
        /// including the nested join and scan log.
        /// </summary>
        [DataMember]
        public long EventId { get; set; }

        /// <summary>
        /// 场次Id
        /// </summary>
        [DataMember]
        public long SpotId { get; set; }

        /// <summary>
        /// 权限码
        /// </summary>
        [DataMember]
        public string AuthCode { get; set; }

        /// <summary>
        /// 扫描查找得到的人员 
        /// </summary>
        [DataMember]
        public CLEventUserJoin Join { get; set; }


        [DataMember]
        public CLScanLog ScanLog { get; set; }

        [DataMember]
        public bool IsRepeat { get; set; }

        /// <summary>
        /// 允许打印
        /// </summary>
        [DataMember]
        public bool CanPrint { get; set; }

        /// <summary>
        /// 不限制打印错误消息
        /// </summary>
        [DataMember]
        public string NotAllowPrintErrorMessage { get; set; }
    }
}
