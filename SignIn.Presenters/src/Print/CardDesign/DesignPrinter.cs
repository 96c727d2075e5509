/*
 * Prints one chest card design for one join through a PrintDocument taken from a print device,
 * either straight to the printer or through a preview dialog. PrintToPrinter stores the join and
 * resets the page counter, then the document raises BeginPrint, PrintPage for each page and
 * EndPrint. The shared _printIndex decides on each page whether the front or the back style is
 * drawn and whether another page follows. A two-sided design gives two pages, front then back,
 * with duplex set; any other design gives one front page. EndPrint reports progress and raises
 * PrintSuccessed with the join, design, device and print action.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Printer;

namespace SignIn.Presenters.Print.CardDesign
{
    /// <summary>
    /// 胸卡设计的打印机。
    /// </summary>
    public class DesignPrinter : IDesignPrinter
    {
        /// <summary>
        /// 获取需要打印的设计。
        /// </summary>
        public ChestCardDesign Design { get; private set; }
        /// <summary>
        /// 获取打印设备。
        /// </summary>
        public IPrintDevice PrintDevice { get; private set; }
        /// <summary>
        /// 获取打印文档对象。
        /// </summary>
        protected PrintDocument PrintDocument { get; private set; }
        /// <summary>
        /// 获取或设置指示打印预览的值。
        /// </summary>
        public bool ShowPreview { get; set; }
        /// <summary>
        /// 获取默认的打印预览对话框。
        /// </summary>
        protected PrintPreviewDialog DefaultPrintPreviewDialog { get; private set; }
        /// <summary>
        /// 获取当前的打印参数。
        /// </summary>
        private CLEventUserJoin _printingJoin;
        /// <summary>
        /// Set by the first CorrectPrinterOffsetLeft call and never cleared, so the paper is
        /// widened at most once for the life of this printer, across all of its jobs.
        /// </summary>
        private bool _corrected = false;

        /// <summary>
        /// 初始化 DesignPrinter 类的新实例。
        /// </summary>
        /// <param name="design">需要打印的设计。</param>
        /// <param name="printDevice">打印设备</param>
        public DesignPrinter(ChestCardDesign design, IPrintDevice printDevice)
        {
            if (design == null)
            {
                throw new ArgumentNullException("design");
            }

            if (printDevice == null)
            {
                throw new ArgumentNullException("printDevice");
            }

            this.Design = design;
            this.PrintDevice = printDevice;
            // The document comes from the device and this instance hooks its three job events, so
            // every print or preview of that document runs the handlers below.
            this.PrintDocument = printDevice.GetPrintDocument();
            this.PrintDocument.BeginPrint += BeginPrint;
            this.PrintDocument.PrintPage += PrintPage;
            this.PrintDocument.EndPrint += EndPrint;
            // With OriginAtMargins on and all margins zero, drawing coordinates start at the
            // paper's top-left corner.
            this.PrintDocument.OriginAtMargins = true;
            this.PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Number of the page about to be drawn in the current job, starting at 1; with a two-sided
        /// design, odd numbers draw the front and even numbers the back.
        /// </summary>
        private int _printIndex = 1;

        /// <summary>
        /// 开始打印时，出发事件处理程序。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件参数。</param>
        protected virtual void BeginPrint(object sender, PrintEventArgs e)
        {
            // Reset here as well as in PrintToPrinter because the document can run more than once
            // for one call, for example a preview and then a print from the dialog, and each run
            // must start on the front.
            PrintDocument.DocumentName = "1";
            _printIndex = 1;
        }
        /// <summary>
        /// 判断需要打印的是不是背面。
        /// </summary>
        /// <returns>如果是打印背面，返回 true，否则返回false。</returns>
        protected virtual bool IsPrintSide()
        {
            // Example: with HasSide, index 1 gives false (front) and index 2 gives true (back);
            // without HasSide every page is a front.
            return Design.HasSide && (_printIndex % 2 == 0);
        }
        /// <summary>
        /// 判断是否有更多页。
        /// </summary>
        protected virtual bool HasMorePage()
        {
            // Called after the counter is incremented. Example with HasSide: after the front the
            // index is 2, which is even and below 5, so one more page follows; after the back it
            // is 3, which is odd, so the job ends. Without HasSide the job stops after one page.
            return Design.HasSide && (_printIndex % 2 != 1 && _printIndex < 5);
        }
        /// <summary>
        /// 进入打印页时触发事件处理程序。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件参数。</param>
        protected virtual void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The four graphics settings are saved so that the finally block can put them back
            // even when drawing throws.
            var oldSmood = e.Graphics.SmoothingMode;
            var oldInter = e.Graphics.InterpolationMode;
            var oldQulity = e.Graphics.CompositingQuality;
            var oldTextHint = e.Graphics.TextRenderingHint;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // Mono's printer page places text in points whatever the page unit (and clips it in the page
                // unit, so text lower on the card is lost): there the card is drawn in points.
                if (Type.GetType("Mono.Runtime") != null) e.Graphics.PageUnit = GraphicsUnit.Point;

                if (IsPrintSide())
                {
                    PrintSide(e.Graphics, _printingJoin);
                }
                else
                {
                    PrintFront(e.Graphics, _printingJoin);
                }
                // The counter only advances when drawing returns normally; if PrintFront or
                // PrintSide throws, the increment and HasMorePages are skipped and the exception
                // leaves the handler after the settings are restored.
                _printIndex++;
                e.HasMorePages = HasMorePage();
            }
            finally
            {
                e.Graphics.SmoothingMode = oldSmood;
                e.Graphics.InterpolationMode = oldInter;
                e.Graphics.CompositingQuality = oldQulity;
                e.Graphics.TextRenderingHint = oldTextHint;
            }
        }
        private void CorrectPrinterOffsetLeft(Graphics g)
        {

            // Runs on the first page drawn, before the canvas. _corrected is set before the zero
            // check, so a zero offset also stops any later attempt.
            if (this._corrected)
            {
                return;
            }
            _corrected = true;

            if (Design.CorrectPrintOffsetX.Equals(0d))
            {
                return;
            }
            var defaultPageSetting = PrintDocument.DefaultPageSettings.PaperSize;
            // The paper is widened by the absolute value of the offset after
            // CovertMillimetersToGraphicsSize converts it, so the sign of the offset does not
            // matter. Example: a width of 400 and a converted offset of 12.7 give 412.7, which the
            // cast below truncates to 412.
            var width = defaultPageSetting.Width + Math.Abs(g.CovertMillimetersToGraphicsSize(true, Design.CorrectPrintOffsetX, null));
            var height = defaultPageSetting.Height;
            // The height is kept, and the new size, named after the current one with "1" appended,
            // goes into the document's default page settings used by later pages and jobs of this
            // document.
            var size = new PaperSize(defaultPageSetting.PaperName + "1", (int)width, height);
            PrintDocument.DefaultPageSettings.PaperSize = size;

        }

        protected void ShowProgress(int progress, string useState = "正在打印")
        {
            // The state text is passed through SR.GetResource before it is reported; when no
            // ProgressReporter is set, nothing is reported.
            useState = SR.GetResource(useState);
            if (ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, useState, false);
            }
        }

        /// <summary>
        /// 打印胸卡正面。
        /// </summary>
        /// <param name="g">打印目标的画布。</param>
        /// <param name="join">打印数据所属的加入人数据。</param>
        protected virtual void PrintFront(Graphics g, CLEventUserJoin join)
        {
            CorrectPrinterOffsetLeft(g);
            // The style's EventId is brought in line with the design's before drawing, so the
            // canvas is drawn for the design's event.
            if (Design.FrontStyle.EventId != Design.EventId)
            {
                Design.FrontStyle.EventId = Design.EventId;
            }
            // The design's CorrectPrintOffsetX is passed for both offset arguments of the canvas
            // drawing.
            Design.FrontStyle.PrintCanvasToGraphics(g, true, join, Design.CorrectPrintOffsetX, Design.CorrectPrintOffsetX, null);
        }
        /// <summary>
        /// 打印胸卡背面。
        /// </summary>
        /// <param name="g">打印目标的画布。</param>
        /// <param name="join">打印数据所属的加入人数据。</param>
        protected virtual void PrintSide(Graphics g, CLEventUserJoin join)
        {
            CorrectPrinterOffsetLeft(g);
            // Same steps as PrintFront, but with the design's SideStyle.
            if (Design.SideStyle.EventId != Design.EventId)
            {
                Design.SideStyle.EventId = Design.EventId;
            }
            Design.SideStyle.PrintCanvasToGraphics(g, true, join, Design.CorrectPrintOffsetX, Design.CorrectPrintOffsetX, null);
        }
        /// <summary>
        /// 结束打印时触发事件处理程序。
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件参数。</param>
        protected virtual void EndPrint(object sender, PrintEventArgs e)
        {
            try
            {
                // Reads RealName from the join stored by PrintToPrinter, so the job has to be
                // started there; the already formatted text goes through SR.GetResource again
                // inside ShowProgress.
                ShowProgress(99, string.Format(SR.GetResource("[{0}]胸卡打印完成..."), _printingJoin.RealName));

                // Raised at the end of every run, preview runs included; e.PrintAction lets
                // handlers tell a preview from a real print.
                OnPrintSuccessed(new PrintJoinSuccessedEventArgs(_printingJoin, Design, this.PrintDevice, e.PrintAction));
            }
            finally
            {
                // In finally, so progress reaches 100 even when a PrintSuccessed handler throws.
                ShowProgress(100, "正在打印");
            }
        }

        /// <summary>
        /// 触发 PrintSuccessed 事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected virtual void OnPrintSuccessed(PrintJoinSuccessedEventArgs e)
        {
            if (PrintSuccessed != null)
            {
                PrintSuccessed(this, e);
            }
        }

        /// <summary>
        /// 打印答应当前的胸卡设计。
        /// </summary>
        /// <param name="join">打印数据所属的加入人数据。</param>
        public virtual void PrintToPrinter(CLEventUserJoin join)
        {
            if (join == null)
            {
                throw new ArgumentNullException("join");
            }
            // The join and the counter are set before the document runs because every handler
            // reads them.
            this._printingJoin = join;
            _printIndex = 1;
            // A two-sided design asks for horizontal duplex so the front and back pages fall on
            // the two faces of one sheet; a one-sided design prints simplex.
            this.PrintDocument.PrinterSettings.Duplex = Design.HasSide ? Duplex.Horizontal : Duplex.Simplex;
            ShowProgress(50, string.Format(SR.GetResource("正在打印[{0}]胸卡..."), join.RealName));
            if (ShowPreview)
            {
                // The preview opens as a modal dialog owned by the main form, and the job runs
                // through the same document handlers.
                // The dialog is made here, on the thread that shows it: a form made on the print queue's
                // timer thread leaves Mono's windows hung.
                if (this.DefaultPrintPreviewDialog == null)
                {
                    // Created once and reused by later calls, bound to this printer's document.
                    this.DefaultPrintPreviewDialog = new PrintPreviewDialog();
                    this.DefaultPrintPreviewDialog.Document = this.PrintDocument;
                }
                DefaultPrintPreviewDialog.ShowDialog(ApplicationFramework.FormMain);
            }
            else
            {
                // Runs the BeginPrint, PrintPage and EndPrint handlers of this instance for the
                // stored join.
                this.PrintDocument.Print();
            }
        }

        /// <summary>
        /// 事件：打印成功。
        /// </summary>
        public event EventHandler<PrintJoinSuccessedEventArgs> PrintSuccessed;
    }
}
