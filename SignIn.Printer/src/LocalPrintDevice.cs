/*
 * Wraps a System.Printing PrintQueue, reading status and availability from it and passing pause,
 * resume and refresh straight through to it; the full name is captured once in the constructor.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
namespace SignIn.Printer
{
	public class LocalPrintDevice : IPrintDevice
	{
		private readonly PrintQueue _printQueue;

		public LocalPrintDevice(PrintQueue queue)
		{
			if (queue == null) throw new ArgumentNullException("queue");
			_printQueue = queue;
			PrintFullName = _printQueue.FullName;
			_printQueue.Refresh();
		}

		public string PrintFullName { get; private set; }

		public PrintQueueStatus PrintQueueStatus
		{
			get { return _printQueue.QueueStatus; }
		}

		public int JobCount
		{
			get
			{
				// Refreshes first so the count comes from the spooler's current jobs rather than a
				// cached snapshot.
				_printQueue.Refresh();
				return _printQueue.GetPrintJobInfoCollection().Count();
			}
		}

		public bool CanPrint
		{
			get { return !_printQueue.IsNotAvailable; }
		}

		/// <summary>
		/// Not read from the queue; the owner of this device sets it.
		/// </summary>
		public bool IsDefault { get; set; }

		public void Refresh()
		{
			_printQueue.Refresh();
		}

		public void Pause()
		{
			_printQueue.Pause();
		}

		public void Resume()
		{
			_printQueue.Resume();
		}

		public PrintDocument GetPrintDocument()
		{
			return new PrintDocument();
		}
	}
}
