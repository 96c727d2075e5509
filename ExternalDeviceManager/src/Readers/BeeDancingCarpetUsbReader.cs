/*
 * Serial-port card reader that pushes card numbers to the host as ASCII text, so there is nothing
 * to poll. The base reader passes the bytes it receives to ParseRecivedComData, which splits them
 * into one RecordData per line. Recived returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;

namespace ExternalDeviceManager.Readers
{
    /// <summary>
    /// 蜂之舞地毯配套读卡器（串口）：读卡器以一行文本发送卡号
    /// </summary>
    public class BeeDancingCarpetUsbReader : AbstrctComReader
    {
        public BeeDancingCarpetUsbReader(ComCommunicator communicator)
            : base(communicator, 500)
        {
        }

        /// <summary>
        /// Each non-empty line of the received text is one card number.
        /// </summary>
        protected override IList<RecordData> ParseRecivedComData(byte[] data)
        {
            // When no bytes arrived, the result is null rather than an empty list.
            if (data == null || data.Length == 0)
                return null;
            // Splitting on CR, LF and NUL turns "123\r\n456\0" into two records, 123 and 456. Each
            // card number is used as both record id and source, and the read time is the time of
            // parsing.
            return Encoding.ASCII.GetString(data)
                .Split(new[] { '\r', '\n', '\0' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Trim())
                .Where(t => t.Length > 0)
                .Select(t => new RecordData { RecordId = t, Source = t, RecordDateTime = DateTime.Now })
                .ToList();
        }

        /// <summary>
        /// 读卡器主动发送数据，无需轮询
        /// </summary>
        protected override object Recived()
        {
            return null;
        }

        public override string DeviceName
        {
            get
            {
                // The name is the shared RFID reader name plus a suffix for this reader.
                return SignIn.Framework.Constants.DeviceType.RfidReader + "_蜂之舞地毯配套读卡器";
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.RfidReader;
            }
        }
    }
}
