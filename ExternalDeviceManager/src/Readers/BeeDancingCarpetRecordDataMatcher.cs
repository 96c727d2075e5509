/*
 * Turns received bytes, given as hex text, into RecordData entries by scanning for 20-byte frames
 * with fixed start and end markers and an XOR check byte. DoMatch decodes the text to bytes,
 * slides a window over them and asks IsFrame about each position. It builds one record per valid
 * frame. The shared Instance keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using ExternalDeviceManager.Core;

namespace ExternalDeviceManager.Readers
{
    /// <summary>
    /// 蜂之舞地毯数据匹配器：在接收到的十六进制文本中查找20字节的数据帧
    /// （FF 0D 开头、FF 0A 结尾，第17字节为第2至16字节的异或校验）。
    /// </summary>
    public class BeeDancingCarpetRecordDataMatcher
    {
        private const int FrameLength = 20;

        public static readonly BeeDancingCarpetRecordDataMatcher Instance = new BeeDancingCarpetRecordDataMatcher();

        /// <summary>
        /// Frames may start at any byte; bytes outside a valid frame are skipped. The record id is
        /// the hex of frame bytes 5..10.
        /// </summary>
        public IList<RecordData> DoMatch(string hex)
        {
            var result = new List<RecordData>();
            if (string.IsNullOrEmpty(hex))
                return result;
            // Integer division drops an odd trailing hex digit. A pair that is not hex makes
            // Convert.ToByte throw.
            var data = new byte[hex.Length / 2];
            for (var i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            var index = 0;
            while (index + FrameLength <= data.Length)
            {
                if (IsFrame(data, index))
                {
                    // Source is byte 5 written as a decimal number, so 0x3A becomes "58". The time
                    // is when the text was matched, not a time taken from the frame.
                    result.Add(new RecordData
                    {
                        Source = data[index + 5].ToString(),
                        RecordId = BitConverter.ToString(data, index + 5, 6).Replace("-", ""),
                        RecordDateTime = DateTime.Now
                    });
                    // A matched frame is skipped whole, so frames never overlap. A mismatch moves
                    // on by one byte, so junk before FF 0D only shifts the start.
                    index += FrameLength;
                }
                else
                {
                    index++;
                }
            }
            return result;
        }

        private static bool IsFrame(byte[] data, int start)
        {
            if (data[start] != 0xFF || data[start + 1] != 0x0D || data[start + 18] != 0xFF || data[start + 19] != 0x0A)
                return false;
            // The check is the XOR of bytes 2 through 16. For example, if those bytes are all zero
            // except byte 5 = 0x3A, byte 17 must be 0x3A.
            var sum = data[start + 2];
            for (var i = 3; i <= 16; i++)
                sum = (byte)(sum ^ data[start + i]);
            return sum == data[start + 17];
        }
    }
}
