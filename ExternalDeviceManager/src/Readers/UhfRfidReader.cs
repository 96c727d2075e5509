/*
 * Polls a UHF tag reader and returns the EPCs of the tags in range as hex strings. The first poll
 * auto-opens a serial port and keeps its handle. Each poll runs an inventory with that handle, and
 * StopMonitor closes the port. A handle of -1 means no port is open, which makes the next poll try
 * to open one.
 */
using System;
using System.Collections.Generic;
using ExternalDeviceManager.Core;
using UHFReader09Net;

namespace ExternalDeviceManager.Readers
{
    /// <summary>
    /// 超高频读卡器（UHFReader09 SDK）：轮询盘点标签，上报EPC（十六进制）
    /// </summary>
    public class UhfRfidReader : AbstrctExternalReader
    {
        /// <summary>
        /// Holds -1 whenever no port is open.
        /// </summary>
        private int _portHandle = -1;

        /// <summary>
        /// Passed by ref to every SDK call and starts as 0xFF.
        /// </summary>
        private byte _comAddr = 0xFF;

        public UhfRfidReader(long monitorIntervalMilliseconds = 1000)
            : base(monitorIntervalMilliseconds)
        {
        }

        /// <summary>
        /// Null when nothing new was read; otherwise the EPCs of the tags in the field (first one
        /// goes into RecivedDataString).
        /// </summary>
        protected override object Recived()
        {
            if (_portHandle < 0)
            {
                int port;
                // On failure the handle is set back to -1 so that the next poll retries the open.
                if (UhfReader.AutoOpenComPort(out port, ref _comAddr, out _portHandle) != UhfReader.Successed)
                {
                    _portHandle = -1;
                    State = ExternalDeviceState.DriveConnectionException;
                    return null;
                }
                State = ExternalDeviceState.DriveConnectionSucceed;
            }
            // A 5000-byte buffer that the SDK fills with the inventory result.
            var epcList = new byte[5000];
            int totalLength, cardCount;
            if (UhfReader.Inventory(ref _comAddr, epcList, out totalLength, out cardCount, _portHandle) != UhfReader.Successed || cardCount <= 0)
                return null;
            var epcs = new List<string>();
            var index = 0;
            // The buffer holds length-prefixed entries. For example, 0C followed by 12 EPC bytes
            // gives 24 hex digits, and the next entry starts at index 13. The loop stops after
            // cardCount entries or at totalLength bytes, whichever comes first.
            for (var i = 0; i < cardCount && index < totalLength; i++)
            {
                int length = epcList[index];
                epcs.Add(BitConverter.ToString(epcList, index + 1, length).Replace("-", ""));
                index += length + 1;
            }
            return epcs.Count > 0 ? epcs.ToArray() : null;
        }

        public override void StopMonitor()
        {
            base.StopMonitor();
            if (_portHandle >= 0)
            {
                UhfReader.CloseComPort(_portHandle);
                // Clearing the handle makes a later poll reopen the port.
                _portHandle = -1;
                State = ExternalDeviceState.Stop;
            }
        }

        public override string DeviceName
        {
            get
            {
                return SignIn.Framework.Constants.DeviceType.RfidReader + "_UHF";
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
