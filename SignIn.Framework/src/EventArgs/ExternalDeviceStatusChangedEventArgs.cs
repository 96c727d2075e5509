/*
 * Reports that an external device, identified only by a type string, connected or disconnected;
 * IsConnected false means it is now disconnected.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class ExternalDeviceStatusChangedEventArgs : System.EventArgs
    {
        public ExternalDeviceStatusChangedEventArgs(string deviceType, bool isConnected)
        {
            DeviceType = deviceType;
            IsConnected = isConnected;
        }

        public string DeviceType { get; private set; }

        public bool IsConnected { get; private set; }
    }
}
