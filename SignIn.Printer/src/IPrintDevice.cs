/*
 * Describes a printer by name, queue status, job count and availability, with pause, resume,
 * refresh and a print document.
 */
using System.Drawing.Printing;
using System.Printing;
namespace SignIn.Printer
{
	public interface IPrintDevice
	{
		string PrintFullName { get; }

		PrintQueueStatus PrintQueueStatus { get; }

		int JobCount { get; }

		bool CanPrint { get; }

		bool IsDefault { get; set; }

		void Pause();

		void Resume();

		void Refresh();

		PrintDocument GetPrintDocument();
	}
}
