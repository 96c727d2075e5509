/*
 * Wraps one TCP connection to a roller gate as an external reader. Incoming messages are handled
 * by a RollerGateTcpMessageTransponder that is given this reader, and its RecivedTcpMessageData
 * event is forwarded to OnRecivedData. StartMonitor connects the client only if it is not already
 * connected, marks the reader started and Ready, and enables MonitorThread. The first Recived call
 * then disables MonitorThread and hands control to the transponder's DoWork. StopMonitor and
 * Dispose close the socket.
 */
using System;
using System.Net.Sockets;
using ExternalDeviceManager.Core;

namespace ExternalDeviceManager.Readers.RollerGate
{
    /// <summary>
    /// Tcp通讯 滚轴闸机
    /// </summary>
    public class RollerGateTcpReader : Core.AbstrctExternalReader
    {
        private readonly TcpClient _tcpClient;

        private readonly RollerGateConfig _rollerGateConfig;

        private readonly RollerGateTcpMessageTransponder _messageTransponder;

        /// <summary>
        /// Both arguments are required. The transponder is built last because it is given this
        /// instance.
        /// </summary>
        public RollerGateTcpReader(TcpClient client, RollerGateConfig config)
            : base(500)
        {
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            _tcpClient = client;
            _rollerGateConfig = config;
            _messageTransponder = new RollerGateTcpMessageTransponder(this);
            _messageTransponder.RecivedTcpMessageData += _messageTransponder_RecivedTcpMessageData;
        }

        private void _messageTransponder_RecivedTcpMessageData(object sender, RecivedTcpMessageDataEventArgs e)
        {
            OnRecivedData(e.Data);
        }

        /// <summary>
        /// TcpClient
        /// </summary>
        public TcpClient TcpClient
        {
            get { return _tcpClient; }
        }

        /// <summary>
        /// 闸机配置
        /// </summary>
        public RollerGateConfig RollerGateConfig
        {
            get
            {
                return _rollerGateConfig;
            }
        }

        public override string Descrption
        {
            get
            {
                return SignIn.Framework.Resource.SR.GetResource("滚轴闸机");
            }
        }

        public override string DeviceName
        {
            get
            {
                return Core.DeviceType.RollerGateTcpReader.GetTypeName();
            }
        }

        public override Core.DeviceType DeviceType
        {
            get
            {
                return Core.DeviceType.RollerGateTcpReader;
            }
        }

        protected override object Recived()
        {
            // MonitorThread is switched off before DoWork, and only StartMonitor switches it on
            // again. Data reaches callers through the transponder event, not through the return
            // value.
            MonitorThread.Enabled = false;
            _messageTransponder.DoWork();
            return null;
        }

        public override void StartMonitor()
        {
            // base.StartMonitor is not called here; Started, MonitorThread and State are set
            // directly. A client accepted by a listener is already connected, so the connect to
            // the configured endpoint runs only for an unconnected client.
            if (!Started)
            {
                try
                {
                    if (!_tcpClient.Connected)
                    {
                        _tcpClient.Connect(_rollerGateConfig.ServerEndPoint);
                    }

                    Started = true;
                    MonitorThread.Enabled = true;
                    State = Core.ExternalDeviceState.Ready;
                }
                catch (Exception)
                {
                    // On a failed connect, the flags are put back before the exception is
                    // rethrown.
                    Started = false;
                    MonitorThread.Enabled = false;
                    throw;
                }
            }
        }


        public override void StopMonitor()
        {
            if (Started)
            {
                try
                {
                    // If stopping or closing throws, the base monitor is restarted before
                    // rethrowing, so the reader is left running rather than half stopped.
                    base.StopMonitor();
                    if (_tcpClient.Connected)
                    {
                        _tcpClient.Close();
                    }
                    State = Core.ExternalDeviceState.Stop;
                } 
                catch (Exception)
                {
                    base.StartMonitor();
                    throw;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The socket is closed before base disposal, whether or not disposing is true.
            _tcpClient.Close();
            base.Dispose(disposing);
        }
    }


}
