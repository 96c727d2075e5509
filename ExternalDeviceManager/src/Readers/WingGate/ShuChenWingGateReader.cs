/*
 * Controls a wing gate over a serial port by writing one fixed nine-byte frame. OpenInDoor and
 * OpenOutDoor send identical bytes, ignore the uuid and return 0. The parse and poll overrides
 * return null, so no data comes back from the device.
 */
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using System.Collections.Generic;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate
{
    /// <summary>
    /// 舒臣翼门闸机
    /// 串口通信方式
    /// </summary>
    public class ShuChenWingGateReader : AbstrctComReader, IDoorDevice
    {
        public ShuChenWingGateReader(ComCommunicator communicator)
        : base(communicator, 500)
        {
        }

        protected override IList<RecordData> ParseRecivedComData(byte[] data)
        {
            // Received bytes produce no records for this reader.
            return null;
        }

        protected override object Recived()
        {
            return null;
        }

        public override string DeviceName
        {
            get
            {
                return SR.GetResource("舒臣翼门闸机");
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.WingGate;
            }
        }

        #region 翼门闸机API（旧版一键开门、新版移动开门）
        public int OpenInDoor(string uuid = "")
        {
            // No per-uuid rate limit is applied here, unlike the inbound open in
            // SanTiWingGateReader.
            byte[] data = new byte[] { 0xAA, 0x55, 0xFF, 0x01, 0x01, 0x00, 0x00, 0x00, 0x01 };
            SendBytes(data);
            return 0;
        }

        public int OpenOutDoor(string uuid = "")
        {
            byte[] data = new byte[] { 0xAA, 0x55, 0xFF, 0x01, 0x01, 0x00, 0x00, 0x00, 0x01 };
            SendBytes(data);
            return 0;
        }
        #endregion
    }
}
