using System.Drawing.Printing;
using System.Windows.Forms;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 支持打印视图
    /// </summary>
    public interface ISupportPrintView
    {
        /// <summary>
        /// 默认打印文档
        /// </summary>
        PrintDocument DefautPrintDocument { get; }
        /// <summary>
        /// 默认打印对话框
        /// </summary>
        PrintDialog DefaultPrintDialog { get; }
        /// <summary>
        /// 默认打印预览对话框
        /// </summary>
        PrintPreviewDialog DefaultPreviewDialog { get; }
        /// <summary>
        /// 打印到打印机（依赖打印文档和打印对话框）
        /// </summary>
        /// <param name="uuid"></param>
        void PrintToPrinter(string uuid = "");
    }
}
