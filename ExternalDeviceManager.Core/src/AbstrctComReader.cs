/*
 * Base for readers fed by a serial port: it owns a ComCommunicator, and StartMonitor opens the
 * port and subscribes to its DataReceived event. Each chunk of received bytes goes to the
 * subclass's ParseRecivedComData. Every parsed record is checked against the shared
 * RecivedReaderDataHandler, and only ids that pass are raised through OnRecivedData. StopMonitor
 * removes the subscription and closes the port, and Dispose releases the communicator after the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using ExternalDeviceManager.Core.Com;

namespace ExternalDeviceManager.Core
{
    public abstract class AbstrctComReader : AbstrctExternalReader
    {
        protected ComCommunicator Communicator { get; private set; }

        protected AbstrctComReader(ComCommunicator communicator, long monitorIntervalMilliseconds) :
            base(monitorIntervalMilliseconds)
        {
            // A null communicator is rejected here, so the other members use Communicator without
            // checking it.
            if (communicator == null)
            {
                throw new ArgumentNullException("communicator");
            }
            Communicator = communicator;
        }

        public override void StartMonitor()
        {
            if (!Started)
            {
                try
                {
                    Started = true;
                    MonitorThread.Enabled = true;
                    Communicator.Start();
                    Communicator.DataReceived += Communicator_DataReceived;
                    State = ExternalDeviceState.Connected;

                }
                catch (Exception e)
                {
                    // Every step of the start is undone in reverse, so a failed start leaves the
                    // reader stopped and able to try again. Removing a handler that was never
                    // added does nothing.
                    Started = false;
                    MonitorThread.Enabled = false;
                    Communicator.Stop();
                    Communicator.DataReceived -= Communicator_DataReceived;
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
                    // The base stop runs first. If it or the port shutdown throws,
                    // base.StartMonitor is called to resume monitoring before the exception is
                    // rethrown.
                    base.StopMonitor();
                    Communicator.DataReceived -= Communicator_DataReceived;
                    Communicator.Stop();
                    State = ExternalDeviceState.Disconnected;
                }
                catch (Exception e)
                {
                    base.StartMonitor();
                    throw;
                }
            }
        }


        /// <summary>
        /// Subclasses turn one raw chunk into records; a null or empty list means nothing is
        /// raised.
        /// </summary>
        protected abstract IList<RecordData> ParseRecivedComData(byte[] data);


        protected virtual void Communicator_DataReceived(object sender, RecivedExternalDataEventArgs e)
        {
            // The cast gives null when the event carries anything but a byte array, so
            // implementations of ParseRecivedComData receive null in that case.
            byte[] data = e.RecivedData as byte[];
            IList<RecordData> records = ParseRecivedComData(data);
            if (records != null && records.Any())
            {
                foreach (RecordData record in records)
                {
                    // The handler is one static instance shared by every reader. An id already
                    // accepted within the last three seconds, by this reader or any other, is
                    // dropped.
                    if (RecivedReaderDataHandler.Handler.CanRecived(record.RecordId))
                    {
                        OnRecivedData(record.RecordId);
                    }
                }
            }
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits with no separator: {0x0A, 0xFF} gives "0AFF".
        /// Null or empty input gives an empty string.
        /// </summary>
        protected string ToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            if (data != null && data.Length > 0)
            {
                foreach (byte b in data)
                {
                    sb.Append(string.Format("{0:X2}", b));
                }
            }
            return sb.ToString();
        }


        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (Communicator != null)
            {
                Communicator.Dispose();
            }
        }

        public virtual void SendBytes(byte[] data)
        {
            Communicator.SendBytes(data);
        }

        public override string Descrption
        {
            get
            {
                if (Communicator != null)
                {
                    return Communicator.GetSetting().ToString();
                }
                else
                {
                    return base.Descrption;
                }
            }
        }
    }
}
