/*
 * Drives a UHF RFID reader over a serial port with six-byte checksummed command frames.
 * StartMonitor starts the base monitor once and then sends a set-work-antenna command. Each
 * Recived call sends a real-time inventory request and returns null. Received buffers reach
 * ParseRecivedComData, which accepts 21- or 33-byte responses, renders the 21-byte frame as hex
 * and cuts the tag id out of it. Both command builders share one layout made from the constants
 * and end with a CheckSum byte.
 */
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using System;
using System.Collections.Generic;

namespace ExternalDeviceManager.Readers
{
    /// <summary>
    /// M500八陆UHF读卡器
    /// </summary>
    public class M500RfidReader : AbstrctComReader
    {
        /// <summary>
        /// Each command is laid out as packet type, length, reader address, command code, one
        /// parameter byte and checksum. The length value 4 matches the four bytes that follow the
        /// length byte.
        /// </summary>
        private const byte DefaultCmdDataLength = 0x04;
        private const byte CmdInventoryReal = 0x89;
        private const byte ReaderId = 0x01;
        private const byte PacketType = 0xA0;
        private const byte IsReapte = 0x01;
        private const byte CmdSetWorkAntenna = 0x74;
        private const byte DefaultWorkAntenna = 0x00;

        public M500RfidReader(ComCommunicator communicator)
            : base(communicator, 1000)
        {
        }
        protected override IList<RecordData> ParseRecivedComData(byte[] data)
        {
            // A buffer yields at most one record. An unrecognised buffer gives an empty list, not
            // null.
            List<RecordData> result = new List<RecordData>();
            RecordData recordData;
            if (TryParseRecordData(data, out recordData))
            {
                result.Add(recordData);
            }
            return result;
        }

        public override void StartMonitor()
        {
            // The guard stops a repeated StartMonitor from sending the antenna command again. The
            // antenna is set only after the base monitor has started.
            if (Started)
                return;
            base.StartMonitor();
            InitWorkAntenna();
        }

        private void InitWorkAntenna()
        {
            SendBytes(BuildSetWorkAntennaCmd());
        }

        private bool TryParseRecordData(byte[] btAryReceiveData, out RecordData record)
        {
            record = null;
            byte[] dataArray = new byte[21];
            bool isrsultMatch = false;
            //判断命令是否匹配
            if (btAryReceiveData.Length == 33)
            {
                Array.Copy(btAryReceiveData, 12, dataArray, 0, 21);
                isrsultMatch = true;
            }
            else if (btAryReceiveData.Length == 21)
            {
                dataArray = btAryReceiveData;
                isrsultMatch = true;
            }
            if (isrsultMatch)
            {
                // The whole frame becomes uppercase hex with two characters per byte, so 21 bytes
                // give 42 characters.
                string id = ByteArrayToString(dataArray, 0, dataArray.Length);

                if (id.StartsWith("A0"))
                {
                    // For frames starting with 0xA0, the first 7 bytes (14 characters) and the
                    // last 2 bytes (4 characters) are cut. That leaves 24 characters, or 12 bytes
                    // of tag data. A slice beginning with 00 makes the frame count as no tag.
                    id = id.Substring(14, id.Length - 18);
                    if (id.StartsWith("00"))
                        return false;
                }
                // When the frame does not start with 0xA0, the id stays the full 42-character hex
                // string.
                record = new RecordData()
                {
                    RecordId = id,
                    RecordDateTime = DateTime.Now
                };
                return true;
            }
            return false;

        }

        /// <summary>
        /// 计算校验和
        /// </summary>
        /// <param name="btAryBuffer"></param>
        /// <param name="nStartPos"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        private byte CheckSum(byte[] btAryBuffer, int nStartPos, int nLen)
        {
            // The sum wraps at 256 because btSum is a byte. The two's complement of the sum is
            // returned, so the covered bytes plus the checksum add to 0 mod 256. For A0 04 01 89
            // 01 the sum is 0x12F, its low byte is 0x2F, and the checksum is 0xD1.
            byte btSum = 0x00;
            for (int nloop = nStartPos; nloop < (nStartPos + nLen); nloop++)
            {
                btSum = (byte)(btSum + btAryBuffer[nloop]);
            }
            return Convert.ToByte((~btSum + 1) & 0xFF);
        }


        /// <summary>
        /// Byte转16进制
        /// </summary>
        /// <param name="btAryHex"></param>
        /// <param name="nIndex"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        private string ByteArrayToString(byte[] btAryHex, int nIndex, int nLen)
        {
            // If the range runs past the array, the length is clamped to the array end instead of
            // throwing.
            if (nIndex + nLen > btAryHex.Length)
            {
                nLen = btAryHex.Length - nIndex;
            }

            string disp = string.Empty;
            for (int nloop = nIndex; nloop < (nIndex + nLen); nloop++)
            {
                string s = string.Format("{0:X2}", btAryHex[nloop]);
                disp += s;
            }
            return disp;
        }


        /// <summary>
        /// 生成请求读取实时数据指令并转化成字节数组
        /// </summary>
        /// <returns>请求读取实时数据指令</returns>
        private byte[] BuildReadRealDataCmd()
        {
            byte[] btAryCmdBuff = new byte[6];
            btAryCmdBuff[0] = PacketType;
            btAryCmdBuff[1] = DefaultCmdDataLength;
            btAryCmdBuff[2] = ReaderId;
            btAryCmdBuff[3] = CmdInventoryReal;
            btAryCmdBuff[4] = IsReapte;
            // The checksum covers bytes 0 to 4 and fills the last byte.
            byte btCheckSum = CheckSum(btAryCmdBuff, 0, 5);
            btAryCmdBuff[5] = btCheckSum;
            return btAryCmdBuff;
        }

        /// <summary>
        /// 生成设置工作天线指令并转化成字节数组
        /// </summary>
        /// <returns>设置工作天线指令</returns>
        private byte[] BuildSetWorkAntennaCmd()
        {
            byte[] btAryCmdBuff = new byte[6];
            btAryCmdBuff[0] = PacketType;
            btAryCmdBuff[1] = DefaultCmdDataLength;
            btAryCmdBuff[2] = ReaderId;
            btAryCmdBuff[3] = CmdSetWorkAntenna;
            // Antenna 0 is sent as the work antenna at start-up.
            btAryCmdBuff[4] = DefaultWorkAntenna;
            byte btCheckSum = CheckSum(btAryCmdBuff, 0, 5);
            btAryCmdBuff[5] = btCheckSum;
            return btAryCmdBuff;
        }

        protected override object Recived()
        {
            // Each poll only sends an inventory request. This method returns null, so no tag data
            // comes from it directly.
            SendBytes(BuildReadRealDataCmd());
            return null;
        }

        public override string DeviceName
        {
            get
            {
                return SignIn.Framework.Constants.DeviceType.RfidReader + "_M500";
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.Rfid;
            }
        }
    }
}
