/*
 * Holds the byte-level constants of a device packet protocol: the index of each field in a packet,
 * the command codes, and the event-type codes found in reported data. It also has one helper that
 * turns an event-type byte into a localized label through SR.GetResource. Nothing here builds or
 * parses a packet; the values are only referenced.
 */
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.RollerGate
{
    public class MessageDefine
    {
        /// <summary>
        /// Zero-based byte indexes of the fields in a packet. No field starts at index 6, and the
        /// data begins at index 7.
        /// </summary>
        public class PackageStruct
        {
            public const byte StartBit = 0;
            public const byte RandBit = 1;
            public const byte CommandBit = 2;
            public const byte ControlAddressBit = 3;
            public const byte DoorNumberBit = 4;
            public const byte DataLengthBit = 5;
            public const byte DataBit = 7;
        }

        public class Commands
        {
            public const byte Reset = 0x04;
            public const byte Restart = 0x05;
            public const byte SetTime = 0x07;
            public const byte OpenDoor = 0x2c;
            public const byte CloseDoor = 0x2e;
            public const byte LockDoor = 0x2f;
            public const byte SetAlarm = 0x18;
            public const byte SetFire = 0x19;
            public const byte AskHeartStatus = 0x56;
            public const byte AddCard = 0x62;
            public const byte DeleteCard = 0x16;
            public const byte ClearAllCard = 0x17;
            public const byte CardStatus = 0x52;
            public const byte ReadCard = 0x53;
            public const byte Alarm = 0x54;
        }

        /// <summary>
        /// Int versions of the event-type codes; each value equals the NET_DATA_TYPE_* byte
        /// constant with the same meaning, 0 through 8.
        /// </summary>
        public class EventTypes
        {
            public const int ReadCard = 0;
            public const int QrCode = 1;
            public const int Pin = 2;
            public const int SuperPin = 3;
            public const int Pc = 4;
            public const int Alarm = 5;
            public const int IdCard = 6;
            public const int Data = 7;
            public const int BigData = 8;
        }

        public const byte NET_DATA_TYPE_CARD = 0;
        public const byte NET_DATA_TYPE_ORCode = 1;
        public const byte NET_DATA_TYPE_PIN = 2;
        public const byte NET_DATA_TYPE_SPIN = 3;
        public const byte NET_DATA_TYPE_PC = 4;
        public const byte NET_DATA_TYPE_ALARM = 5;
        public const byte NET_DATA_TYPE_CHINA = 6;
        public const byte NET_DATA_TYPE_DATA = 7;
        public const byte NET_DATA_TYPE_BIGDATA = 8;
        public const ushort MAXRQCode = 320;

        /// <summary>
        /// Maps an event-type byte to a localized label by matching it against the NET_DATA_TYPE_*
        /// constants. PC (4) and ALARM (5) have no case, so EventTypeStr(4) returns the empty
        /// string, the same as any unknown value such as 200.
        /// </summary>
        public static string EventTypeStr(byte eventType)
        {
            switch (eventType)
            {
                case NET_DATA_TYPE_CARD:
                    return SR.GetResource("刷卡");
                case NET_DATA_TYPE_ORCode:
                    return SR.GetResource("二维码");
                case NET_DATA_TYPE_DATA:
                    return SR.GetResource("数据");
                case NET_DATA_TYPE_PIN:
                    return SR.GetResource("密码");
                case NET_DATA_TYPE_SPIN:
                    return SR.GetResource("超级密码");
                case NET_DATA_TYPE_CHINA:
                    return SR.GetResource("身份证");
                case NET_DATA_TYPE_BIGDATA:
                    return SR.GetResource("大数据包");
            }
            // Fallback for codes with no label; callers get an empty string, not an exception.
            return "";
        }
    }
}
