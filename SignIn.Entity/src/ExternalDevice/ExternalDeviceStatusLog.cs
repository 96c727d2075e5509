using System;

namespace SignIn.Entity.ExternalDevice
{
    /// <summary>
    /// 外设状态日志
    /// </summary>
    public class ExternalDeviceStatusLog: EntityObjectBase
    {
        /// <summary>
        /// 日志来源
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime RecordDateTime { get; set; }

        /// <summary>
        /// 日志Id
        /// </summary>
        public string RecordId { get; set; }

        /// <summary>
        /// 方向
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceTypeName { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 设备详细信息
        /// </summary>
        public string DeviceInfo { get; set; }

        /// <summary>
        /// 计算机名称
        /// </summary>
        public string ComputerName { get; set; }

        /// <summary>
        /// Mac地址
        /// </summary>
        public string ComputerMacAdress { get; set; }
        /// <summary>
        /// 操作系统
        /// </summary>
        public string ComputerOsVersion { get; set; }

        /// <summary>
        /// 计算机Ip
        /// </summary>
        public string ComputerIpAdress { get; set; }

        /// <summary>
        /// 签到的活动Id
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// 签到站的Id
        /// </summary>
        public long SpotId { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSignInSuccessed { get; set; }

        /// <summary>
        /// 是否因为时间过短导致失败
        /// </summary>
        public bool IsFailedByIntervalToShort { get; set; }

        /// <summary>
        /// 是否可以扫描？
        /// </summary>
        public bool CanScan { get; set; }

        /// <summary>
        /// 文本消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 日志记录等级
        /// </summary>
        public LogLevel LogLevel { get; set; }

        /// <summary>
        /// 会话Id
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
