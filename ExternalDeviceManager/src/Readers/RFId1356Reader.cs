/*
 * Polls a card reader through native library calls. Each Recived call runs Inventory, which asks
 * the library for a UID and sets State from the returned code. It returns the UID as uppercase
 * hex, an empty string, or null. A return code of 9, 6 or 11 with the 0xB8 marker byte is the only
 * case that yields a UID.
 */
using System;
using ExternalDeviceManager.Core;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace ExternalDeviceManager.Readers
{
    /// <summary>
    /// 声利成的RFID1356读卡器
    /// </summary>
    public class RFId1356Reader : AbstrctExternalReader
    {
        #region 声利成的DLL方法

        [DllImport("ZN_DLL.dll")]
        private static extern int Write_CLK();//复位mf读卡器

        [DllImport("ZN_DLL.dll")]
        private static extern void Reset_HZ();//复位FM1817读卡器

        [DllImport("ZN_DLL.dll")]
        private static extern int Read_UID(byte[] retbuf);//兼容寻卡和寻复合卡

        [DllImport("ZN_DLL.dll")]
        private static extern int Read_Data(int idx);//读指定块数据
        [DllImport("ZN_DLL.dll")]
        private static extern int Write_CFG(byte[] txbuf);//写配置

        [DllImport("ZN_DLL.dll")]
        private static extern int Write_Data(byte[] txbuf);//写指定块数据

        #endregion
        
        /// <summary>
        /// monitorIntervalMilliseconds defaults to 500 and is passed to the base reader.
        /// </summary>
        public RFId1356Reader(long monitorIntervalMilliseconds = 500)
            : base(monitorIntervalMilliseconds)
        { }

        protected override object Recived()
        {
            // Whatever Inventory gives back (hex UID, empty string or null) is returned as the
            // poll result.
            return Inventory();
        }




        /// <summary>
        /// 寻卡
        /// </summary>
        /// <returns></returns>

        string Inventory()
        {
            
            string strBuf = "";
            int nres;
            // The library writes its reply here: a marker in byte 0, then the UID bytes.
            byte[] retbuf = new byte[64];//更改](M1 4字节，超高频UID长度)
            nres = Read_UID(retbuf);
            // A code of -2, -1 or 0 marks the connection as failed and returns null. Any other
            // code counts as connected, even when no UID is decoded afterwards.
            if(nres == -2 || nres == -1 || nres == 0)
            {
                State = ExternalDeviceState.DriveConnectionException;
                return null;
            }
            State = ExternalDeviceState.DriveConnectionSucceed;
            // Code 2 returns null for any buffer contents; every branch of this block returns
            // null.
            if (nres == 2)
            {
                if (retbuf[0] == 0xad)
                {
                    if ((retbuf[1] & 0x80) == 0x80)
                    {
                        return null;
                    }
                    else
                    {
                        if ((retbuf[1] & 2) == 2)
                        {
                            return null;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                return null;
            }
            // Any code other than 9, 6 or 11, or a marker byte other than 0xB8, falls through with
            // an empty string.
            if (nres == 9 || nres == 6 || nres == 11) 
            {

                if (retbuf[0] == 0xb8)
                {
                    // Code 11 is treated as 9 and code 6 as 5, so the UID is the 8 or 4 bytes
                    // after the marker. Code 6 copies retbuf[1..4] and gives 8 hex characters.
                    if (nres == 11) nres = 9;
                    if (nres == 6) nres = 5;
                    byte[] btemp = new byte[nres - 1];
                    System.Buffer.BlockCopy(retbuf, 1, btemp, 0, nres - 1);
                    strBuf = BitConverter.ToString(btemp).Replace("-", string.Empty);
                }
            }
            if (!string.IsNullOrEmpty(strBuf))
                strBuf = Regex.Replace(strBuf, "^0+$", "");
            return strBuf;
        }

        
        public override string DeviceName
        {
            get
            {
                return SignIn.Framework.Constants.DeviceType.RfidReader + "_1356";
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
