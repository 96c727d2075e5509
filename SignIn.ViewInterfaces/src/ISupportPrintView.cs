/*
 * Contract for views that print a join to a printer, with preview and print-log flags, the owning
 * spot, and a PrintSuccessed event.
 */
using SignIn.Entity;
using System;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 支持打印的界面
    /// </summary>
    public interface ISupportPrintView
    {
        void PrintToPrinter(CLEventUserJoin join);

        bool ShowPreview { get; set; }

        bool IsRecordPrintLog { get; set; }

        CLSpot OwnerSpot { get; }

        /// <summary>
        /// 打印成功
        /// </summary>
        event EventHandler PrintSuccessed;
    }
}
