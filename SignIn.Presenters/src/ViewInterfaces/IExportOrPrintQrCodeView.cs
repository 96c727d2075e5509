/*
 * View contract for exporting or printing event QR codes. It browses events, exposes print dialogs
 * through ISupportPrintView, and receives completion callbacks that can list the attendees that
 * failed.
 */
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Common.SkinFramework;
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 导出或打印会议二维码视图
    /// </summary>
    public interface IExportOrPrintQrCodeView :
        IBrowseView<CLEvent>, ISupportPrintView
    {
        /// <summary>
        /// 导出成功
        /// </summary>
        void ExportCompleted(IList<CLEventUserJoin> failedJoins=null);
        /// <summary>
        /// 打印成功
        /// </summary>
        void PrintCompleted(IList<CLEventUserJoin> failedJoins = null);

        FilterCondition CurrentCondition { get; set; }
        QrCodeStyle Style { get; set; }
        string ExportDirPath { get; set; }
        bool IsRegister { get; set; }

        /// <summary>
        /// The new modifier hides an inherited Count member and declares it here with a setter.
        /// </summary>
        new int Count { get; set; }
    }
}
