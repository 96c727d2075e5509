using System;
using System.Collections.Generic;
using System.Text;

namespace ExternalDeviceManager.Readers.RollerGate
{
    /// <summary>
    /// 滚轴闸机TCP规约报文的组装与解析。
    /// A package is the 7-byte header of TcpMessagePackage (start 02, rand, command, controller
    /// address, door, data length high, low) followed by the data, the XOR check and 03. A card
    /// package (command 0x53) carries the fields of RTCPCardData after the header: serial number
    /// (6), controller id (10), reader, panel, data (4), data type, date time (16), card number
    /// (4, little endian) and, for QR code or data events, the value text.
    /// </summary>
    public class RollerGateConfig2TcpMessageParser
    {
        private const int SerialOffset = MessageDefine.PackageStruct.DataBit;
        private const int ReaderOffset = SerialOffset + 6 + 10;
        private const int DataTypeOffset = ReaderOffset + 1 + 1 + 4;
        private const int CardOffset = DataTypeOffset + 1 + 16;
        private const int ValueOffset = CardOffset + 4;

        /// <summary>
        /// OEM码（写入报文的随机加密码位）
        /// </summary>
        public ushort OEMCode { get; set; }

        /// <summary>
        /// 校时：秒、分、时、星期、日、月、年（后两位）
        /// </summary>
        public TcpMessagePackage BuildSetTimeMessagePackage(DateTime time)
        {
            var message = TcpMessagePackage.CreateMessagePackage(MessageDefine.Commands.SetTime);
            message.Data = new List<byte>
            {
                (byte)time.Second, (byte)time.Minute, (byte)time.Hour, (byte)time.DayOfWeek,
                (byte)time.Day, (byte)time.Month, (byte)(time.Year % 100)
            };
            return message;
        }

        public TcpMessagePackage BuildAskHeartStatusMessagePackage()
        {
            return TcpMessagePackage.CreateMessagePackage(MessageDefine.Commands.AskHeartStatus);
        }

        /// <summary>
        /// 回复读卡事件：事件流水号、是否开门
        /// </summary>
        public TcpMessagePackage BuildAnswerCardEventMessagePackage(byte serialNumber, byte door, bool openDoor)
        {
            var message = TcpMessagePackage.CreateMessagePackage(MessageDefine.Commands.ReadCard);
            message.DoorNumber = door;
            message.Data = new List<byte> { serialNumber, (byte)(openDoor ? 1 : 0) };
            return message;
        }

        public TcpMessagePackage BuildOpenDoorMessagePackage(byte door)
        {
            var message = TcpMessagePackage.CreateMessagePackage(MessageDefine.Commands.OpenDoor);
            message.DoorNumber = door;
            return message;
        }

        /// <summary>
        /// False when the package is not a card package or is too short to hold a card number.
        /// </summary>
        public bool TryGetRecivedTcpMessageDataFromCardPackage(byte[] package, out RecivedTcpMessageData data)
        {
            data = null;
            if (package == null || package.Length < ValueOffset || package[MessageDefine.PackageStruct.CommandBit] != MessageDefine.Commands.ReadCard)
                return false;
            var dataLength = package[MessageDefine.PackageStruct.DataLengthBit] * 256 + package[MessageDefine.PackageStruct.DataLengthBit + 1];
            var card = BitConverter.ToUInt32(package, CardOffset);
            data = new RecivedTcpMessageData
            {
                EType = RecivedTcpMessageDataType.Card,
                Door = package[MessageDefine.PackageStruct.DoorNumberBit],
                SerialNumber = package[SerialOffset + 5],
                Reader = package[ReaderOffset],
                EventType = package[DataTypeOffset],
                CardNo = card,
                CardNoString = card.ToString(),
                CardNoHexString = card.ToString("X8"),
            };
            var valueLength = Math.Min(dataLength - (ValueOffset - SerialOffset), package.Length - ValueOffset);
            if ((data.EventType == MessageDefine.NET_DATA_TYPE_ORCode || data.EventType == MessageDefine.NET_DATA_TYPE_DATA) && valueLength > 0)
            {
                data.CardNoString = Encoding.ASCII.GetString(package, ValueOffset, valueLength).TrimEnd('\0', ' ');
            }
            return true;
        }
    }
}
