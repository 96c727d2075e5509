/*
 * Browse view over a CLEvent that exports or prints join QR codes, holding the filter condition,
 * QR code style, default PrintDocument and PrintDialog, export directory, register flag and count;
 * both completion callbacks take an optional list of failed joins defaulting to null.
 */
using SignIn.Common.Filters;
using SignIn.Entity;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SignIn.ViewInterfaces
{
    public interface IExportOrPrintQrCodeView : IBrowseView<CLEvent>, ISupportPrintView
    {
        void ExportCompleted(IList<CLEventUserJoin> failedJoins = null);

        void PrintCompleted(IList<CLEventUserJoin> failedJoins = null);

        FilterCondition CurrentCondition { get; set; }

        QrCodeStyle Style { get;  set; }

        PrintDocument DefautPrintDocument { get; }

        PrintDialog DefaultPrintDialog { get; }

        string ExportDirPath { get; set; }

        bool IsRegister { get; set; }

        int Count { get; set; }
    }
}
