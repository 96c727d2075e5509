/*
 * Keeps a process-wide list of local and connected printers, built once when DefaultCenter is
 * created; nothing here rebuilds it. Reads take the static lock and return either a copy of the
 * list or the device flagged as default.
 */
using System.Collections.Generic;
using System.Linq;
using System.Printing;
namespace SignIn.Printer
{
	public class LocalPrintDeviceCenter
	{
		private static readonly object Locker = new object();
		public static readonly LocalPrintDeviceCenter DefaultCenter = new LocalPrintDeviceCenter();
		private readonly LocalPrintServer _printServer = new LocalPrintServer();
		private readonly EnumeratedPrintQueueTypes[] _defaultPrintQueueTypeses = new[]{EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections};
		private readonly List<IPrintDevice> _localPrinters = new List<IPrintDevice>();

		private LocalPrintDeviceCenter() {
			lock (Locker) {
				_localPrinters.AddRange(GetLocalPrinters());
			}
		}

		private List<IPrintDevice> GetLocalPrinters()
		{
			var list = new List<IPrintDevice>();
			_printServer.Refresh();
			foreach (var queue in _printServer.GetPrintQueues(_defaultPrintQueueTypeses))
			{
				var printDevice = new LocalPrintDevice(queue);
				// Matched by full name, so only the queue whose name equals the server's default
				// queue is flagged.
				printDevice.IsDefault = queue.FullName == _printServer.DefaultPrintQueue.FullName;
				list.Add(printDevice);
			}

			return list;
		}

		public IList<IPrintDevice> GetAllPrintDevices()
		{
			lock (Locker)
			{
				// Returns a copy, so callers can't change the shared list.
				return _localPrinters.ToList();
			}
		}

		public IPrintDevice GetDefaultPrintDevice()
		{
			lock (Locker)
			{
				// Null if no queue matched the default.
				return _localPrinters.FirstOrDefault(t => t.IsDefault);
			}
		}
	}
}
