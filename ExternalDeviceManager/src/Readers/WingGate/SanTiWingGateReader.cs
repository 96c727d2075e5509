/*
 * Controls a wing gate over a serial port by sending fixed seven-byte frames for open-in,
 * open-out, hold-open and cancel-hold. Nothing is read back: the parse and poll overrides both
 * return null. Only the inbound open is rate-limited per uuid through a LockerManager; the other
 * commands are sent without a check.
 */
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using System;
using System.Collections.Generic;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate
{
    /// <summary>
    /// 三体翼门闸机
    /// 串口通信方式
    /// </summary>
    public class SanTiWingGateReader : AbstrctComReader, IDoorDevice
    {
        /// <summary>
        /// Each reader instance has its own LockerManager, so the limit is not shared between
        /// readers.
        /// </summary>
        private readonly LockerManager _lockerManager = new LockerManager();
        public SanTiWingGateReader(ComCommunicator communicator)
            : base(communicator, 500)
        {
        }
        public override string DeviceName
        {
            get
            {
                return SR.GetResource("三体翼门闸机");
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.WingGate;
            }
        }

        protected override IList<RecordData> ParseRecivedComData(byte[] data)
        {
            return null;
        }

        protected override object Recived()
        {
            return null;
        }

        #region 翼门闸机API（旧版一键开门、新版移动开门）
        public int OpenInDoor(string uuid = "")
        {
            // If TryGetLocker refuses the uuid, an exception carrying IntervalSeconds in its
            // message is thrown and no frame is sent.
            if (!_lockerManager.TryGetLocker(uuid))
            {
                throw new Exception(string.Format("{0}秒内，同一人签到只能开一次闸机", _lockerManager.IntervalSeconds));
            }
            // Every frame starts with 0x1E and ends with 0x2F; commands differ in the second and
            // third bytes.
            byte[] data = new byte[] { 0x1E, 0x60, 0x01, 00, 00, 00, 0x2F };
            SendBytes(data);
            // Returns 0 once the bytes are passed to SendBytes, without reading any reply.
            return 0;
        }

        public int OpenOutDoor(string uuid = "")
        {
            byte[] data = new byte[] { 0x1E, 0x60, 0x02, 00, 00, 00, 0x2F };
            SendBytes(data);
            return 0;
        }

        public void HoldOpenDoor()
        {
            byte[] data = new byte[] { 0x1E, 0x63, 0x00, 00, 00, 00, 0x2F };
            SendBytes(data);
        }

        public void CancelHoldOpenDoor()
        {
            byte[] data = new byte[] { 0x1E, 0x64, 0x00, 00, 00, 00, 0x2F };
            SendBytes(data);
        }
        #endregion
    }
}
