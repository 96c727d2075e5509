// Stand-in for WPF's System.Printing: the local print server and its queues as the installed
// printers of System.Drawing.Printing.PrinterSettings (CUPS under Mono). Job lists are not
// visible through PrinterSettings; pausing and resuming a queue is not supported.
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace System.Printing
{
    [Flags]
    public enum PrintQueueStatus
    {
        None = 0,
        NotAvailable = 0x1000,
    }

    public enum EnumeratedPrintQueueTypes
    {
        Local,
        Connections,
    }

    public class PrintSystemJobInfo
    {
    }

    public class LocalPrintServer
    {
        public void Refresh()
        {
        }

        /// <summary>
        /// Every installed printer, once, whatever kinds are asked for.
        /// </summary>
        public IEnumerable<PrintQueue> GetPrintQueues(EnumeratedPrintQueueTypes[] enumerationFlag)
        {
            return PrinterSettings.InstalledPrinters.Cast<string>().Distinct().Select(n => new PrintQueue(n)).ToList();
        }

        public PrintQueue DefaultPrintQueue
        {
            get { return new PrintQueue(new PrinterSettings().PrinterName ?? ""); }
        }
    }

    public class PrintQueue
    {
        private bool _isNotAvailable;

        public PrintQueue(string fullName)
        {
            FullName = fullName;
            Refresh();
        }

        public string FullName { get; private set; }

        public bool IsNotAvailable
        {
            get { return _isNotAvailable; }
        }

        public PrintQueueStatus QueueStatus
        {
            get { return _isNotAvailable ? PrintQueueStatus.NotAvailable : PrintQueueStatus.None; }
        }

        public void Refresh()
        {
            _isNotAvailable = !new PrinterSettings { PrinterName = FullName }.IsValid;
        }

        public IEnumerable<PrintSystemJobInfo> GetPrintJobInfoCollection()
        {
            return Enumerable.Empty<PrintSystemJobInfo>();
        }

        public void Pause()
        {
            throw new NotSupportedException("Pausing a print queue is not supported here.");
        }

        public void Resume()
        {
            throw new NotSupportedException("Resuming a print queue is not supported here.");
        }
    }
}
