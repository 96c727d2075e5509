/*
 * Validated arguments for a newly connected reader. The constructor throws ArgumentNullException
 * for a zero handle and ArgumentException when the text does not parse as an IP address. So a
 * raiser must catch these, or they propagate out of the raising call. Port defaults to 1766.
 */
using System;
using System.Net;
using SignIn.Framework.Resource;

namespace ExternalDeviceManager.Readers.WingGate.LL268.EventArgs
{
    /// <summary>
    /// 连接条形码设备事件信息
    /// </summary>
    public class ReaderConnectedEventArgs:System.EventArgs
    {
        public ReaderConnectedEventArgs(IntPtr handle,string ip,int port=1766)
        {
            if (handle == IntPtr.Zero)
            {
                throw new ArgumentNullException("handle");
            }

            IPAddress ipaddress;
            if (!IPAddress.TryParse(ip, out ipaddress))
            {
                throw new ArgumentException(SR.GetResource("无效的IP地址"));
            }
            this.IpAddress = ipaddress;
            this.Handle = handle;
            this.Port = port;
        }

        public IntPtr Handle{ get; private set; }

        public IPAddress IpAddress { get; private set; }

        public int Port { get;private set; }
    }
}
