/*
 * Plain holder for the serial line settings that ComCommunicator.CreateNew consumes and GetSetting
 * produces. ToString prints all seven values on one line as name:value pairs, and AbstrctComReader
 * uses that text as its description.
 */
using System.IO.Ports;


namespace ExternalDeviceManager.Core
{
    public class ComSetting
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public Handshake Handshake { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }

        public int ReceivedBytesThreshold { get; set; }

        public override string ToString()
        {
            return string.Format("PortName:{0} BaudRate:{1} Handshake:{2} Parity:{3} DataBits:{4} StopBits:{5} ReceivedBytesThreshold:{6}", PortName, BaudRate, Handshake, Parity, DataBits, StopBits, ReceivedBytesThreshold);
        }
    }
}
