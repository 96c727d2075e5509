using System;
using SignIn.Common.Attributes;

namespace SignIn.Entity.SelfServiceMachine
{
    /// <summary>
    /// 自助终端授权码信息
    /// </summary>
    public class SelfMachineUseAuthorizationInfo : EntityObjectBase
    {
        /// <summary>
        /// Property names for filter conditions.
        /// </summary>
        public static class PropertyName
        {
            public const string Code = "Code";
        }

        /// <summary>
        /// 自助终端授权码Id
        /// </summary>
        [BussinessPrimaryKeyProperty]
        public long UserAuthorizationId { get; set; }

        /// <summary>
        /// 自助终端授权码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 是否验码失效
        /// </summary>
        public bool IsNotAvailable { get; set; }

        /// <summary>
        /// 创建人Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 展会Id
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// 扫描口Id
        /// </summary>
        public long SpotId { get; set; }

        /// <summary>
        /// 扫描口的登录账号
        /// </summary>
        public string SpotLoginId { get; set; }
        /// <summary>
        /// 扫描口的登录密码
        /// </summary>
        public string SpotPassword { get; set; }

        /// <summary>
        /// 签到模式
        /// </summary>
        public MachineUseModeType MachineUseMode { get; set; }

        /// <summary>
        /// 是否需要采集观众照片
        /// </summary>
        public bool IsNeedCollectJoinImage { get; set; }

        /// <summary>
        /// 是否使用过该验证码
        /// </summary>
        public bool CodeUsed { get; set; }

        /// <summary>
        /// 自助终端模板Id,不设置时使用默认模板
        /// </summary>
        public long MTemplateId { get; set; }

        /// <summary>
        /// Used together with LimitStartTime and LimitEndTime; both may be null.
        /// </summary>
        public UseLimitType UseLimit { get; set;}

        public DateTime? LimitStartTime { get; set;}
        public DateTime? LimitEndTime { get; set; }
    }
}
