/*
 * Builds an IDesignPrinter for a card design. A null design is rejected, and when no print device
 * is given, the default device of the local print device center is used.
 */
using System;
using System.Drawing.Printing;
using SignIn.Entity.ChestCardDesign;
using SignIn.Printer;

namespace SignIn.Presenters.Print.CardDesign
{
    /// <summary>
    /// 提供 DesignPrinter 实例。
    /// </summary>
    public static class DesignPrinterFactory
    {
        /// <summary>
        /// 获取一个 DesignPrinter 实例。
        /// </summary>
        /// <returns>DesignPrinter 的实例。</returns>
        public static IDesignPrinter GetDesignPrinter(ChestCardDesign design, IPrintDevice printDevice = null)
        {
            if (design == null)
            {
                throw new ArgumentNullException("design");
            }
            return new DesignPrinter(design, printDevice ?? LocalPrintDeviceCenter.DefaultCenter.GetDefaultPrintDevice());

        }
    }
}
