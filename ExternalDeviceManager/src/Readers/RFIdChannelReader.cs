/*
 * Reads RFID tags through a native library over the serial port named by the communicator.
 * StartMonitor starts the base monitor, opens the port at 38400 baud and switches the reader to
 * automatic mode. If that fails it sets a connection-exception state, stops the base monitor and
 * rethrows. Each Recived call runs Inventory, which reads the detected tag numbers as characters
 * from a shared buffer and reverses their two-character groups. It returns the non-empty ids, or
 * null when there are none. StopMonitor closes the port handle and then stops the base monitor.
 */
using ExternalDeviceManager.Core;
using ExternalDeviceManager.Core.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers
{
    public class RFIdChannelReader : AbstrctExternalReader
    {
        #region
        /// <summary>
        /// _openedComPortId holds the handle from the open call (negative means failure) and is
        /// passed to every later library call. g_nIndex cycles through 1 to 255, advancing on each
        /// connect, and is passed as the index argument.
        /// </summary>
        private int _openedComPortId,g_nIndex;
        /// <summary>
        /// A value of 1 selects the automatic-read branch in Inventory. It is set to 1 once the
        /// port opens; while it is 0 the polling branch runs.
        /// </summary>
        private int _workModelAutoFlag;


        public RFIdChannelReader(ComCommunicator communicator) : base(500)
        {
            // In this class the communicator supplies only the port name and the settings text for
            // Descrption. The port itself is opened by the native library.
            Communicator = communicator;
        }

        protected ComCommunicator Communicator { get; private set; }

        internal static class ChannelInterface
        {
            [DllImport("BY_RFIDRD300")]//打开一个USB串口
            public static extern int BYRD_OpenCom(string pPort, int nBaudRate, int cFlow);
            [DllImport("BY_RFIDRD300")] //关闭一个USB串口
            public static extern int BYRD_CloseCom(int g_hComm);

            [DllImport("BY_RFIDRD300")] //初始化网口连接
            public static extern int BYRD_InitPort(int lPort, int nPort, string pIP);

            [DllImport("BY_RFIDRD300")]//关闭网口连接
            public static extern int BYRD_ClosePort(int g_hComm);
            [DllImport("BY_RFIDRD300")]//盘点标签
            public static extern int BYRD_InventoryTagPsSingle(int g_hComm, int g_nIndex, byte[] pUidInfo);

            [DllImport("BY_RFIDRD300")]//读标签数据
            public static extern int BYRD_ReadTagData(int g_hComm, int g_nIndex, int nStytle, string pUid, int nBlockNo, int nBlockNum, byte[] pData);

            [DllImport("BY_RFIDRD300")]//写标签数据
            public static extern int BYRD_WriteTagData(int g_hComm, int g_nIndex, int nStytle, string pUid, int nBlockNo, int nBlockNum, string pData);

            [DllImport("BY_RFIDRD300")]//设置为自动识读模式
            public static extern int BYRD_SetWorkModeAuto(int g_hComm, int g_nIndex, string pValue);

            [DllImport("BY_RFIDRD300")] //设置为应答模式
            public static extern int BYRD_SetWorkModePs(int g_hComm, int g_nIndex, string pValue);
            [DllImport("BY_RFIDRD300")]
            public static extern int BYRD_DetectTagHfIR(int g_hComm, byte[] pUid, ref int nUidCount);

            [DllImport("BY_RFIDRD300")]
            public static extern int BYRD_DetectTagHf(int g_hComm, byte[] pUid, ref int nUidCount);
            [DllImport("BY_RFIDRD300")] //设置串口波特率
            public static extern int BYRD_SetBaudRates(int g_hComm, int g_nIndex, int nBaudRate);
        }
        #endregion

        private  string[] Inventory()
        {
            List<string> result = new List<string>();

            byte[] btAryReceiveData = new byte[1024];
            int nTagNum = 0;
            // In automatic mode each tag takes an 18-byte record: two bytes, then a 16-character
            // number starting at offset 2.
            if (_workModelAutoFlag == 1)//自动读
            {
                ChannelInterface.BYRD_DetectTagHfIR(_openedComPortId, btAryReceiveData, ref nTagNum);
                if (nTagNum != 0)//寻到卡
                {
                    string str = "";
                    for (int i = 0; i < nTagNum; i++)
                    {
                        str = "";
                        for (int k = 0; k < 16; k++)
                        {
                            // Each byte is cast straight to a character, so the buffer is read as
                            // text rather than raw tag bytes.
                            str += ((char)btAryReceiveData[i * 18 + 2 + k]).ToString();//读卡器的卡号
                        }

                        // After the 16 characters come five spaces and the record's first two
                        // bytes, bytes i*18 and i*18+1. Trim removes only outer whitespace.
                        str += "     ";
                        for (int j = 0; j < 2; j++)
                        {

                            str += ((char)btAryReceiveData[i * 18 + j]).ToString();
                        }
                        string cardNo = GetSafeString(str.Trim());
                        result.Add(cardNo);
                    }
                }
            }
            else//轮询
            {
                // In polling mode each record is 16 bytes and holds only the number.
                ChannelInterface.BYRD_DetectTagHf(_openedComPortId, btAryReceiveData, ref nTagNum);
                if (nTagNum != 0)
                {
                    String str = "";
                    for (int i = 0; i < nTagNum; i++)
                    {
                        str = "";
                        for (int k = 0; k < 16; k++)
                        {
                            str += ((char)btAryReceiveData[i * 16 + k]).ToString();
                        }
                        string cardNo = GetSafeString(str.Trim());
                        result.Add(cardNo);
                    }
                }
            }
            return result.ToArray();
        }
        /// <summary>
        /// Rebuilds the string from its two-character groups in reverse order, so "A1B2C3D4"
        /// becomes "D4C3B2A1". With an odd length the first character is dropped, so "ABC" gives
        /// "BC".
        /// </summary>
        public static string GetSafeString(string spList)
        {
            string re = string.Empty;
            for (int i = spList.Length - 2; i >= 0; i = i - 2)
            {
                re += spList.Substring(i, 2);
            }
            return re;
        }

        private bool TryConnectChannel()
        {
            // The baud rate of 38400 and the flow argument 0 are fixed. A negative handle means
            // the port did not open.
            _openedComPortId = ChannelInterface.BYRD_OpenCom(Communicator.PortName, 38400, 0);
            if (_openedComPortId < 0)
            {
                return false;
            }
            //设置当前的工作模式为"自动读取"
            _workModelAutoFlag = 1;
            string madrByte = "235";
            // The index stays in 1 to 255: 255 wraps to 1, anything else is incremented, so the
            // first connect uses 1.
            if (g_nIndex == 255)
            {
                g_nIndex = 1;
            }
            else
            {
                g_nIndex += 1;
            }

            // A nonzero return counts as failure. The port is then closed again so the handle is
            // not left open when false is returned.
            if (ChannelInterface.BYRD_SetWorkModeAuto(_openedComPortId, g_nIndex, madrByte) != 0)
            {
                ChannelInterface.BYRD_CloseCom(_openedComPortId);
                return false;
            }
            return true;
        }


        protected override object Recived()
        {

            // Empty ids are dropped. If none remain, null is returned instead of an empty array.
            var result = Inventory().Where(t => !string.IsNullOrEmpty(t)).ToArray();
            if (result.Any())
            {
                return result;
            }
            return null;
        }
        public override string DeviceName
        {
            get
            {
                return SignIn.Framework.Constants.DeviceType.RfidChannelReader;
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.RfidChannel;
            }
        }

        public override string Descrption
        {
            get
            {
                return Communicator.GetSetting().ToString();
            }
        }

        public override void StartMonitor()
        {
            try
            {
                // The base monitor starts before the port is opened. If connecting fails or
                // throws, the catch stops it again so a failed start does not leave monitoring
                // running, and the exception still reaches the caller.
                base.StartMonitor();
                if (!TryConnectChannel())
                {
                    State = ExternalDeviceState.DriveConnectionException;
                    throw new Exception(SR.GetResource("连接失败！"));
                }
                State = ExternalDeviceState.DriveConnectionSucceed;
            }
            catch (Exception)
            {
                base.StopMonitor();
                throw;
            }
        }

        public override void StopMonitor()
        {
            // The handle is closed before the base monitor stops.
            ChannelInterface.BYRD_CloseCom(_openedComPortId);
            base.StopMonitor();
        }

    }
}
