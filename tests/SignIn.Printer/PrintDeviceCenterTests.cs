/*
 * Checks LocalPrintDeviceCenter against System.Drawing.Printing. Device names must equal the
 * installed printer names, both sorted before comparing. Only the printer named by a fresh
 * PrinterSettings may be flagged default, and GetDefaultPrintDevice must return that flagged
 * device, or null when none is flagged.
 */
using System.Drawing.Printing;
using System.Linq;
using SignIn.Printer;
using Xunit;

namespace SignIn.Tests.Printer
{
    public class PrintDeviceCenterTests
    {
        [Fact]
        public void CenterListsTheInstalledPrintersAndMarksOnlyTheDefault()
        {
            var devices = LocalPrintDeviceCenter.DefaultCenter.GetAllPrintDevices();
            var installed = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            Assert.Equal(installed.OrderBy(n => n), devices.Select(d => d.PrintFullName).OrderBy(n => n));
            var defaultName = new PrinterSettings().PrinterName;
            Assert.All(devices, d => Assert.Equal(d.PrintFullName == defaultName, d.IsDefault));
            Assert.Equal(devices.FirstOrDefault(d => d.IsDefault), LocalPrintDeviceCenter.DefaultCenter.GetDefaultPrintDevice());
        }
    }
}
