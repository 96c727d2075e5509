/*
 * Models one message of the gate's TCP framing: a seven-byte header of single-byte fields followed
 * by optional data bytes. ToBytes lays the header out in a fixed order, and ToString renders those
 * bytes as space-separated hex. GetDataString decodes the data as UTF-8. The two factory methods
 * fill the same default header and differ only in the command byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ExternalDeviceManager.Readers.RollerGate
{
    /// <summary>
    /// TCP通讯规约
    /// </summary>
    public class TcpMessagePackage
    {
        /// <summary>
        /// 起始字符
        /// </summary>
        public Byte Start { get; set; }
        /// <summary>
        /// 随机加密码
        /// </summary>
        public Byte Rand { get; set; }

        /// <summary>
        /// 命令
        /// </summary>
        public Byte Command { get; set; }

        /// <summary>
        /// 控制器地址
        /// </summary>
        public Byte ControlAddress { get; set; }

        /// <summary>
        /// 门号
        /// </summary>
        public Byte DoorNumber { get; set; }

        /// <summary>
        /// 数据长度-低位
        /// </summary>
        public Byte DataLengthL { get; set; }

        /// <summary>
        /// 数据长度-高位
        /// </summary>
        public Byte DataLengthH { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public List<Byte> Data { get; set; }


        /// <summary>
        /// The layout is 0 Start, 1 Rand, 2 Command, 3 ControlAddress, 4 DoorNumber, 5 DataLengthL,
        /// 6 DataLengthH, then Data. The length bytes are written as set and are not computed from
        /// Data, so callers must fill them. With Data null or empty, the result is exactly the 7
        /// header bytes.
        /// </summary>
        public Byte[] ToBytes()
        {
            var message = new byte[7];
            message[0] = Start;
            message[1] = Rand;
            message[2] = Command;
            message[4] = DoorNumber;
            message[5] = DataLengthL;
            message[6] = DataLengthH;
            message[3] = ControlAddress;
            if (Data != null && Data.Any())
            {
                var list = new List<Byte>();
                list.AddRange(message);
                list.AddRange(Data);
                return list.ToArray();
            }
            return message;
        }

        public override string ToString()
        {
            // For the package from CreateEmptyMessagePackage this gives 02 00 00 FF 00 00 00.
            return BitConverter.ToString(ToBytes()).Replace("-", " ");
        }

        public string GetDataString()
        {
            // Null or empty data gives an empty string rather than null.
            if (Data == null || Data.Count <= 0)
            {
                return "";
            }
            return Encoding.UTF8.GetString(Data.ToArray());
        }

        /// <summary>
        /// 创建一个空数据包
        /// </summary>
        /// <returns></returns>
        public static TcpMessagePackage CreateEmptyMessagePackage()
        {
            // Data is left null, so this package serializes to the header alone.
            var message = new TcpMessagePackage()
                 {
                     Command = 0X00,
                     ControlAddress = 0xFF,
                     Start = 0x02,
                     Rand = 0x00,
                     DoorNumber = 0x00,
                     DataLengthL = 0x00,
                     DataLengthH = 0x00,
                 };
            return message;
        }

        /// <summary>
        /// 创建一个数据包
        /// </summary>
        /// <returns></returns>
        public static TcpMessagePackage CreateMessagePackage(Byte cmd)
        {
            // Same header as CreateEmptyMessagePackage except for the given command byte. Data and
            // the length bytes stay empty, so a caller adding Data also sets DataLengthL and
            // DataLengthH.
            var message = new TcpMessagePackage()
                 {
                     Command = cmd,
                     ControlAddress = 0xFF,
                     Start = 0x02,
                     Rand = 0x00,
                     DoorNumber = 0x00,
                     DataLengthL = 0x00,
                     DataLengthH = 0x00,
                 };
            return message;
        }
    }
}
