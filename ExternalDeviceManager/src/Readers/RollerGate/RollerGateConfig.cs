/*
 * Settable holder for device settings: the server endpoint, several door-open, alarm and fire
 * timing values, an alarm mask value and a duress PIN, with no validation or defaults beyond the
 * type defaults.
 */
using System.Net;

namespace ExternalDeviceManager.Readers.RollerGate
{
    public class RollerGateConfig
    {
        public IPEndPoint ServerEndPoint { get; set; }

        public ushort InDoorOpenTime { get; set; }

        public ushort OutDoorOpenTime { get; set; }

        public ushort TooLongAlarmTime { get; set; }

        public ushort AlarmMast { get; set; }

        public ushort AlarmTime { get; set; }

        public ushort FireTime { get; set; }

        public ushort AlarmInTime { get; set; }

        public string DuressPin { get; set; }
    }
}
