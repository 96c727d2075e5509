/*
 * Chooses and configures the printer for a check-in spot. A spot with a positive DesignId gets a
 * DefaultChestCardPrinter, and any other spot gets an OldChestCardStylePrinter built from its own
 * style. The design or style is checked here first, so an invalid one surfaces as
 * SignInBaseException; the printer constructors then load or parse it again themselves. The
 * operation type and remark are copied onto the printer for its print log.
 */
using System;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Common.Enums;

namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 实现打印的工厂方法.
    /// </summary>
    public class PrinterFactory
    {
        public static ISupportPrintView GetPrinter(CLSpot spot, string operationType = "", string operationRemark = "", bool isApplyStyleSizeToPrinter = false)
        {
            if (spot == null)
            {
                throw new ArgumentNullException("spot");
            }
            // Every check-in point of the event may print badges (the print groups offer all of
            // them); no ScanSpotType marks a print-only point, so the spot type is not checked.

            AbstractPrinter printer;
            if (spot.DesignId.HasValue && spot.DesignId.Value > 0)
            {
                var design = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>().GetModelByBusinessId(spot.DesignId.Value);
                if (design == null)
                {
                    throw new SignInBaseException(SR.GetResource("无效的胸卡模板！"),null);
                }
                // Only the design-based printer takes the ApplyStyleSizeToPrinter flag.
                printer = new DefaultChestCardPrinter(spot) { ApplyStyleSizeToPrinter = isApplyStyleSizeToPrinter };
            }
            else
            {
                // Parsed here only to validate the style; the result is discarded.
                if (spot.ParseStyle() == null)
                {
                    throw new SignInBaseException(SR.GetResource("无效的胸卡样式！"),null);
                }
                printer = new OldChestCardStylePrinter(spot);
            }
            printer.OperationType = operationType;
            printer.OperationRemark = operationRemark;
            return printer;
        }
    }
}
