/*
 * Turns bytes received from a serial carpet device into sign-in records. ParseRecivedComData
 * hex-encodes the whole received buffer and leaves record matching to a shared matcher instance. A
 * byte-level path also exists. ParseData cuts a buffer into fixed 20-byte frames, CheckData checks
 * each frame's markers and XOR checksum, and GetRecordData builds a record from an accepted frame.
 * Recived sends nothing to the device and returns null.
 */
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExternalDeviceManager.Readers
{
    public class BeeDancingCarpetReader : AbstrctComReader
    {
        /// <summary>
        /// Frame size in bytes: two header bytes, fifteen bytes from the length byte through the
        /// content, one checksum byte and two trailer bytes.
        /// </summary>
        private const int RecordDataLength = 20;

        public BeeDancingCarpetReader(ComCommunicator communicator)
            : base(communicator, 500)
        {
        }
        protected override IList<RecordData> ParseRecivedComData(byte[] data)
        {
            // The buffer is matched as one hex string, so frame boundaries are left to the matcher
            // rather than to the 20-byte slicing in ParseData.
            var recordHex = ToHexString(data);
            return BeeDancingCarpetRecordDataMatcher.Instance.DoMatch(recordHex);
        }
        private IList<RecordData> ParseData(byte[] data)
        {
            // A buffer must hold a whole number of frames or it is rejected with null rather than
            // an empty list; 40 bytes gives two frames, while 41 bytes returns null.
            if (data == null
                || data.Length == 0
                || data.Length % RecordDataLength != 0)
                return null;
            var result = new List<RecordData>();
            var count = data.Length / RecordDataLength;
            for (int i = 0; i < count; i++)
            {
                // Frame i covers bytes i*20 through i*20+19. Frames that fail CheckData are
                // dropped silently, so the result can be an empty list.
                var recordData = data.Skip(i * RecordDataLength).Take(RecordDataLength).ToArray();
                if (CheckData(recordData))
                {
                    result.Add(GetRecordData(recordData));
                }
            }
            return result;
        }
        private bool CheckData(byte[] recordData)
        {
            if (recordData == null
                || recordData.Length != RecordDataLength)
                return false;
            //头2字节FFOD、尾2字节FFOA 
            if (recordData[0] != 0xFF
                ||recordData[1] != 0x0D)
                return false;
            if (recordData[18] != 0xFF
                || recordData[19] != 0x0A)
                return false;
            bool isZeroData = false;
            //异或校验，从地磁包长度字节开始到信息内容字节结束( FFOA之前一-1)
            //地磁包长度至地磁信息内容结束 
            byte one = recordData[2];
            // Byte 2 seeds the XOR, bytes 3 to 16 are folded in, and the result must equal byte
            // 17. If bytes 2 and 3 are 0x05 and 0x01 and the rest are zero, byte 17 must be 0x04.
            for (int i = 3; i <= 16; i++)
            {
                if (!isZeroData && i > 4 && recordData[i] == 0xFF)
                    isZeroData = true;
                one = (byte)(one ^ recordData[i]);
            }
            if (one != recordData[17])
                return false;
            return true;
        }
        
        
        /// <summary>
        /// Source is byte 5 written as a decimal number, so 0x1A gives "26".
        /// </summary>
        private RecordData GetRecordData(byte[] data)
        {
            //数据类型共6个字节，按协议排列：EPROM探测地磁序列号3个字节、日期2个字节、时间1个字节。
            //EPROM探测地磁序列号24BIT，日期2000—0001到2063--2366，时间1天当中的小时。
            RecordData result = new RecordData()
            {
                Source = data[5].ToString()
               
            };
            byte[] carpetData = new byte[6];
            // The six bytes from index 5 become the record id in hex. Two frames with the same
            // serial, date and hour therefore produce the same id.
            Array.Copy(data, 5, carpetData, 0, 6);
            result.RecordId = ToHexString(carpetData);
            // The time of parsing is recorded, not the date and hour carried in the frame.
            result.RecordDateTime = DateTime.Now;

            return result;
        }
        
        protected override object Recived()
        {
            // No request is sent to the device on this call.
            return null;
        }

        public override string DeviceName
        {
            get
            {
                return SignIn.Framework.Constants.DeviceType.CarpetReader + "_蜂之舞地毯";
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.Carpet;
            }
        }
    }
}
