/*
 * Wraps a SerialPort. The constructor applies the line settings, Start opens the port with retries
 * and hooks its receive event, and Recieve reads all pending bytes and re-raises them through
 * DataReceived. SendCommand and SendBytes open the port on demand before writing. Stop detaches
 * the handler, then closes and disposes the port. Dispose runs Stop once and drops the port
 * reference.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;


namespace ExternalDeviceManager.Core.Com
{
    public class ComCommunicator:IDisposable
    {
        private SerialPort _serial;

        private bool _disposed;

        // Kept here too: Mono's SerialPort neither stores nor returns the threshold.
        private readonly int _receivedBytesThreshold;

        
        /// <summary>
        /// Returns null rather than throwing when no setting is given, so callers must check the
        /// result.
        /// </summary>
        public static ComCommunicator CreateNew(ComSetting setting)
        {
            if (setting == null)
            {
                return null;
            }
            return new ComCommunicator(setting.PortName, setting.BaudRate, setting.Handshake, setting.Parity,
                setting.DataBits, setting.StopBits, setting.ReceivedBytesThreshold);
        }

        /// <summary>
        /// Builds a new snapshot on each call; the handshake is read from the port directly and the
        /// threshold from the stored field.
        /// </summary>
        public ComSetting GetSetting()
        {
            return new ComSetting()
            {
                PortName = PortName,
                BaudRate = BaudRate,
                Handshake = _serial.Handshake,
                Parity = Parity,
                DataBits = DataBits,
                StopBits = StopBits,
                ReceivedBytesThreshold = _receivedBytesThreshold
            };
        }

        public ComCommunicator(string portName = "COM1",int baudRate=9600, Handshake handshake = Handshake.None, Parity parity = Parity.None, int dataBits = 8, StopBits stopBits = StopBits.Two,int receivedBytesThreshold=1, int writeTimeOut = 50)
        {
            _serial = new SerialPort();
            _serial.PortName = portName;
            _serial.BaudRate = baudRate;
            // Handshake, parity and stop bits equal to None are not assigned, which leaves the
            // port's own defaults in place. For stop bits this also avoids the exception
            // SerialPort throws for StopBits.None.
            if (handshake != Handshake.None)
                _serial.Handshake = handshake;
            if (parity != Parity.None)
                _serial.Parity = parity;
            _serial.DataBits = dataBits;
            if (stopBits != StopBits.None)
                _serial.StopBits = stopBits;
            // A short 200 ms read timeout and the write timeout (50 ms by default) keep calls from blocking for long.
            _serial.ReadTimeout = 200;
            _serial.WriteTimeout = writeTimeOut;
            _serial.RtsEnable = true;
            _receivedBytesThreshold = receivedBytesThreshold;
            try
            {
                _serial.ReceivedBytesThreshold = receivedBytesThreshold;
            }
            catch (NotImplementedException)
            {
                // Mono's SerialPort has no threshold: it raises DataReceived as bytes arrive.
            }
        }

        public string PortName
        {
            get { return _serial.PortName; }
        }

        public int BaudRate
        {
            get { return _serial.BaudRate; }
        }

        public Parity Parity
        {
            get { return _serial.Parity; }
        }

        public int DataBits
        {
            get { return _serial.DataBits; }
        }

        public StopBits StopBits
        {
            get { return _serial.StopBits; }
        }

        ~ComCommunicator()
        {
            Disopse(false);
        }


        /// <summary>
        /// Tries to open the port up to five times, pausing 200 ms after each attempt, so a busy
        /// port gets about a second to free up. Only UnauthorizedAccessException is retried, and
        /// the fifth such failure is rethrown. Any other exception ends the loop at once.
        /// </summary>
        public void Start()
        {
            bool started = false;
            int tryCounts = 0;
            while (!started && tryCounts < 5)
            {
                tryCounts++;
                try
                {
                    _serial.Open();
                    started = true;
                }
                catch (UnauthorizedAccessException)
                {
                    if (tryCounts >= 5)
                    {
                        throw;
                    }
                }
                Thread.Sleep(200);
            }

            if (started)
            {
                // The receive handler is attached only after a successful open.
                _serial.DataReceived += Recieve;
            }
        }

        /// <summary>
        /// Each command is followed by CR LF, and the whole batch goes out in one ASCII write:
        /// {"A", "B"} sends "A\r\nB\r\n", six bytes. The port is opened first even when commands is
        /// null.
        /// </summary>
        public void SendCommand(string[] commands)
        {
            if (!_serial.IsOpen)
            {
                Start();
            }

            if (commands == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (var c in commands)
            {
                sb.Append(c);
                sb.Append("\r\n");
            }

            byte[] bytes = Encoding.ASCII.GetBytes(sb.ToString());
            _serial.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Writes the bytes unchanged, opening the port first if needed; null is ignored after the
        /// open.
        /// </summary>
        public void SendBytes(byte[] hexs)
        {
            if (!_serial.IsOpen)
            {
                Start();
            }
            if (hexs==null)
            {
                return;
            }
            _serial.Write(hexs, 0, hexs.Length);
        }

        /// <summary>
        /// Does nothing if the port is already closed. Detaching Recieve before Close keeps new
        /// receive events from reaching it while the port shuts down, and the call pauses 200 ms
        /// before returning.
        /// </summary>
        public void Stop()
        {
            if (_serial != null && _serial.IsOpen)
            {
                _serial.DataReceived -= Recieve;
                _serial.Close();
                _serial.Dispose();
                Thread.Sleep(200);
            }
        }

        public event EventHandler<RecivedExternalDataEventArgs> DataReceived;

        public void Dispose()
        {
            Disopse(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing. The port is stopped before the
        /// reference is cleared.
        /// </summary>
        protected virtual void Disopse(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            Stop();
            _serial = null;
            _disposed = true;
        }

        private void Recieve(object sender, SerialDataReceivedEventArgs e)
        {
            // Copied to a local so that a concurrent dispose which clears _serial cannot change
            // the port between the check and the read.
            SerialPort port = _serial;
            if (port == null || !port.IsOpen)
            {
                return;
            }

            byte[] data;
            int read;
            try
            {
                // Reads everything buffered at this moment; DataReceived is raised only when at
                // least one byte was read.
                int length = port.BytesToRead;

                data = new byte[length];

                read = port.Read(data, 0, length);
            }
            catch (InvalidOperationException)
            {
                // The port was closed or disposed on another thread while this event ran.
                return;
            }

            if (read > 0)
            {
                if (DataReceived != null)
                {
                    DataReceived(this,new RecivedExternalDataEventArgs(data));
                }
            }
        }

    }
}
