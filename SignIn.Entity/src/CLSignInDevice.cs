using System;
using SignIn.Common.Attributes;

namespace SignIn.Entity
{
    /// <summary>
    /// A check-in device registered by code, with the event and spot it was last bound to.
    /// </summary>
    public class CLSignInDevice:EntityObjectBase
    {
        /// <summary>
        /// 设备唯一编码，按规定为6位数字编号，程序控制随机生成
        /// </summary>
        [BussinessPrimaryKeyPropertyAttribute]
        [MongoIndexed]
        [SQLite.Indexed]
        public string DeviceCode { get; set; }

        /// <summary>
        /// 编号，设备编号前的数字编号
        /// </summary>
        [SQLite.Indexed]
        [MongoIndexed]
        public long DeviceId { get; set; }


        /// <summary>
        /// 用户对设备的命名，可空
        /// </summary>
        public string DeviceName { get; set; }


        /// <summary>
        /// Last event and spot the device was assigned to; 0 means none set, since long defaults to
        /// 0.
        /// </summary>
        public long LastOwnerEventId { get; set; }

        public long LastOwnerSpotId { get; set; }


        public DeviceStatus Status { get; set; }

        public DeviceType Type { get; set; }

        /// <summary>
        /// Multi-line summary using CRLF breaks; enum status prints by its member name, e.g.
        /// "Online".
        /// </summary>
        public override string ToString()
        {
            return string.Format("编号:{0}\r\n名称:{1}\r\n状态:{2}\r\n会议:{3}\r\n签到点:{4}", this.DeviceCode, DeviceName, Status, this.LastOwnerEventId, this.LastOwnerSpotId);
        }

        /// <summary>
        /// 在线离线状态
        /// </summary>
        public enum DeviceStatus
        {
            /// <summary>
            /// Zero is the default for a new device before any status is reported.
            /// </summary>
            Unkonw=0,
            /// <summary>
            /// 在线
            /// </summary>
            Online=1,
            /// <summary>
            /// 离线
            /// </summary>
            Offline=2,
            // Names the other parts use for these values.
            Running = Online,
        }

        public enum DeviceType
        {
            /// <summary>
            /// Zero means the type is not set; later members count up from 1 implicitly, so
            /// inserting a member shifts every stored value after it.
            /// </summary>
            None = 0,
            /// <summary>
            /// windows桌面电脑
            /// </summary>
            WinPc,
            /// <summary>
            /// windows平板电脑
            /// </summary>
            WinPad,
            /// <summary>
            /// Android系统平板
            /// </summary>
            AndroidPad,
            /// <summary>
            /// Android手机系统
            /// </summary>
            AndroidPhone,
            /// <summary>
            /// ios系统平板
            /// </summary>
            IosPad,
            /// <summary>
            /// ios系统手机
            /// </summary>
            IosPhone
        }
    }
}
