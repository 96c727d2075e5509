/*
 * Mutable record for one decoded device message. It holds device status (clock fields, door
 * status, version, online flag) and swipe data (card number as a number and in two string forms,
 * door, reader, event type, card index and status). Two read-only properties derive values from
 * these raw fields. An EventArgs wrapper carries the record together with a reception time chosen
 * from the device clock or the local clock.
 */
using System;

namespace ExternalDeviceManager.Readers.RollerGate
{
    public class RecivedTcpMessageData
    {
        public RecivedTcpMessageDataType EType { get; set; }

        #region 设备信息

        public byte Second { get; set; }

        public byte Minute { get; set; }

        public byte Hour { get; set; }

        public byte Day { get; set; }

        public byte Month { get; set; }

        public int Year { get; set; }

        /// <summary>
        /// Builds a DateTime from the separate clock fields. Any invalid combination throws and is
        /// swallowed: default fields give Month 0, for example, and the local current time is
        /// returned instead, so this property never reports bad device time.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                try
                {
                    return new DateTime(Year, Month, Day, Hour, Minute, Second);
                }
                catch (Exception)
                {
                    return DateTime.Now;
                }
            }
        }

        public byte DoorStatus { get; set; }

        public byte Version { get; set; }

        public bool Online { get; set; }

        #endregion

        #region 刷卡数据

        public byte FuntionByte { get; set; }

        public byte CardNumInPack { get; set; }

        public ulong CardNo { get; set; }

        public string CardNoString { get; set; }

        public string CardNoHexString { get; set; }

        public byte Door { get; set; }

        /// <summary>
        /// Derived from Reader, not from Door: Reader 0 gives "In", 1 gives "Out", and any other
        /// value gives "Unkown".
        /// </summary>
        public string Direction
        {
            get
            {
                switch (Reader)
                {
                    case 0:
                        return "In";
                    case 1:
                        return "Out";
                }
                return "Unkown";
            }
        }

        public byte EventType { get; set; }

        public ushort CardIndex { get; set; }

        public byte CardStatus { get; set; }

        public byte Reader { get; set; }

        public byte SerialNumber { get; set; }

        public bool AllowOpenDoor { get; set; }

        #endregion
    }


    public class RecivedTcpMessageDataEventArgs : EventArgs
    {
        public RecivedTcpMessageDataEventArgs(RecivedTcpMessageData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            Data = data;
            // Device time is used only when its year is after 2000; otherwise the local time
            // applies. A device reporting 1999-12-31, a valid date, is still replaced by the
            // current time.
            RecivedTime = data.DateTime.Year > 2000 ? data.DateTime : DateTime.Now;
        }

        public RecivedTcpMessageData Data { get; private set; }

        public DateTime RecivedTime { get; private set; }
    }
}
