/*
 * Decides whether an employee may open the cabinet, refusing the same uuid again within a minimum
 * interval while always admitting a different uuid. Each grant records uuid and time under a lock.
 */
using System;
using System.Configuration;
using SignIn.Framework.Constants;

namespace ExternalDeviceManager
{
    /// <summary>
    /// 进入柜的管理器
    /// </summary>
    public class LockerManager
    {
        private readonly TimeSpan _intervalSpan;
        private readonly object _locker = new object();

        public LockerManager()
        {
            double seconds;
            // A missing, unparsable, zero or negative setting falls back to 10 seconds.
            if (!double.TryParse(ConfigurationManager.AppSettings[AppSettingKeys.MinOpenDoorIntervalSeconds], out seconds) || seconds <= 0)
                seconds = 10;
            this._intervalSpan = TimeSpan.FromSeconds(seconds);
            this.LastOpenUuid = "";
            // Backdating by twice the interval makes the first call pass the time test, even for
            // an empty uuid.
            this.LastOpenTime = DateTime.Now.AddSeconds(seconds * -2);
        }

        /// <summary>
        /// 获取最后进入柜的进入的员工
        /// </summary>
        public string LastOpenUuid { get; private set; }

        /// <summary>
        /// 获取最后进入柜的时间
        /// </summary>
        public DateTime LastOpenTime { get; private set; }

        /// <summary>
        /// 获取柜出入的最小间隔时长，单位：秒
        /// </summary>
        public double IntervalSeconds
        {
            get { return this._intervalSpan.TotalSeconds; }
        }

        /// <summary>
        /// 尝试获取进入柜的操作锁
        /// </summary>
        /// <param name="uuid">要开柜的员工uuid</param>
        /// <returns></returns>
        public bool TryGetLocker(string uuid)
        {
            lock (_locker)
            {
                // With a 10-second interval, the same uuid is granted at 0 s, refused at 5 s and
                // 10 s, and granted at 11 s.
                if (uuid != LastOpenUuid || DateTime.Now - LastOpenTime > _intervalSpan)
                {
                    this.LastOpenTime = DateTime.Now;
                    this.LastOpenUuid = uuid;
                    return true;
                }
            }
            return false;
        }

    }
}
