using System;
using System.Threading;
using System.Timers;

namespace ExternalDeviceManager.Core
{
    /// <summary>
    /// Base for every external reader: a timer polls Recived() at the given interval while the
    /// reader is started and raises what it returns through DataRecived; State changes raise
    /// StateChanged.
    /// </summary>
    public abstract class AbstrctExternalReader : IExternalDevice, IDisposable
    {
        private ExternalDeviceState _state = ExternalDeviceState.None;
        /// <summary>
        /// 1 while a poll runs, 0 otherwise; changed only through Interlocked.
        /// </summary>
        private int _polling;
        private bool _disposed;

        protected AbstrctExternalReader(long monitorIntervalMilliseconds)
        {
            // Created disabled; StartMonitor enables it. AutoReset makes Elapsed fire every
            // interval on a thread-pool thread.
            MonitorThread = new System.Timers.Timer(monitorIntervalMilliseconds) { AutoReset = true, Enabled = false };
            MonitorThread.Elapsed += MonitorThread_Elapsed;
        }

        public event EventHandler<ExternalStateChangedEventArgs> StateChanged;

        public event EventHandler<RecivedExternalDataEventArgs> DataRecived;

        public bool Started { get; protected set; }

        protected System.Timers.Timer MonitorThread { get; private set; }

        public ExternalDeviceState State
        {
            get { return _state; }
            protected set
            {
                // Setting the current state again raises nothing.
                if (_state == value)
                {
                    return;
                }
                var old = _state;
                _state = value;
                // The local copy keeps an unsubscribe between the null check and the call from
                // nulling the handler.
                var handler = StateChanged;
                if (handler != null)
                {
                    // Raised on whichever thread set State, usually the timer thread.
                    handler(this, new ExternalStateChangedEventArgs(old, value));
                }
            }
        }

        public abstract string DeviceName { get; }

        public abstract DeviceType DeviceType { get; }

        public virtual string Descrption
        {
            get { return DeviceType.GetTypeName(); }
        }

        public virtual void StartMonitor()
        {
            if (!Started)
            {
                Started = true;
                MonitorThread.Enabled = true;
            }
        }

        public virtual void StopMonitor()
        {
            if (Started)
            {
                Started = false;
                MonitorThread.Enabled = false;
            }
        }

        /// <summary>
        /// One poll of the device; null (or an empty text) means nothing was read.
        /// </summary>
        protected abstract object Recived();

        protected void OnRecivedData(object data)
        {
            var handler = DataRecived;
            if (handler != null)
            {
                handler(this, new RecivedExternalDataEventArgs(data));
            }
        }

        private void MonitorThread_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A poll still running when the timer fires again is not overlapped.
            if (Interlocked.Exchange(ref _polling, 1) == 1)
            {
                return;
            }
            try
            {
                var data = Recived();
                // Started is checked again after the poll because StopMonitor or Dispose may run
                // during Recived; such data is dropped.
                if (data == null || !Started)
                {
                    return;
                }
                // Polled card numbers pass the shared 3-second filter, as the other readers do.
                if (data is string || data is string[])
                {
                    // Only text results pass the filter, keyed on RecivedDataString. Other types,
                    // such as CardInfo, are raised unfiltered.
                    if (!RecivedReaderDataHandler.Handler.CanRecived(new RecivedExternalDataEventArgs(data).RecivedDataString))
                    {
                        return;
                    }
                }
                OnRecivedData(data);
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the timer keeps polling.
                Logger.WriteLog(DeviceName, ex);
            }
            finally
            {
                // Reset even after an exception, or every later tick would return at once.
                Interlocked.Exchange(ref _polling, 0);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            // Repeated Dispose calls do nothing.
            _disposed = true;
            // Clearing Started makes an in-flight poll drop its data.
            Started = false;
            MonitorThread.Dispose();
        }
    }
}
