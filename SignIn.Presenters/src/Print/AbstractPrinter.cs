/*
 * Drives a System.Drawing PrintDocument for one badge. PrintToPrinter picks the registration to
 * print and sets duplex from the subclass, then either shows a preview dialog or prints directly.
 * PrintDocument then raises BeginPrint, PrintPage once per page and EndPrint, which this class
 * handles. PrintPage alternates front and back through the subclass's PrintFront and PrintSide,
 * using _printIndex as a shared page counter. EndPrint logs the job in the background and raises
 * PrintSuccessed. Subclasses supply the drawing and the duplex mode, and may narrow the page
 * sequence by overriding IsPrintSide and HasMorePage.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using SignIn.Common.Filters;
using SignIn.Common.Enums;

namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 实现平台打印机
    /// </summary>
    public abstract class AbstractPrinter : ISupportPrintView
    {
        private readonly PrintDocument _printDocument;
        private readonly PrintDialog _printDialog;
        private readonly PrintPreviewDialog _printPreviewDialog;

        /// <summary>
        /// 1-based page counter for the current job, where odd means front and even means back;
        /// PrintToPrinter resets it to 1 and PrintPage advances it after each page.
        /// </summary>
        private int _printIndex = 1;
        /// <summary>
        /// Registration drawn on every page and written to the print log; PrintToPrinter sets it,
        /// falling back to the first normal registration when none is passed.
        /// </summary>
        private CLEventUserJoin _defaultPrintTestJoin;

        #region 抽象方法
        /// <summary>
        /// 打印反面
        /// </summary>
        /// <param name="g"></param>
        protected abstract void PrintSide(Graphics g, CLEventUserJoin join);
        /// <summary>
        /// 打印正面
        /// </summary>
        /// <param name="g"></param>
        /// <param name="join"></param>
        protected abstract void PrintFront(Graphics g, CLEventUserJoin join);
        /// <summary>
        /// 打印模式
        /// </summary>
        protected abstract Duplex Duplex { get; }
        #endregion

        /// <summary>
        /// 报名基类实现接口
        /// </summary>
        protected IEventJoinModel EventJoinModel { get; private set; }
        /// <summary>
        /// 默认的报名查询条件，不包含拒绝和取消的
        /// </summary>
        protected FilterCondition DefaultEventJoinCondition { get; private set; }
        #region .ctor
        protected AbstractPrinter(CLSpot spot)
        {
            _printDocument = new PrintDocument();
            _printDialog = new PrintDialog();
            _printPreviewDialog = new PrintPreviewDialog();

            OwnerSpot = spot;

            //默认查询条件，不包含拒绝，取消报名的
            DefaultEventJoinCondition = FilterCondition.CreateFilterCondition("EventId", (spot == null ? ApplicationFramework.CurrentEvent.EventId : spot.EventId));
            DefaultEventJoinCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("Status", HYEnum.JoinStatus.Normal.ToString()));
            DefaultEventJoinCondition.OrderBy = new OrderByCondition()
            {
                OrderBy = OrderByType.ASC,
                OrderKeyName = "JoinId"
            };

            EventJoinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();

            // The handlers are virtual, so subclass overrides run when PrintDocument raises these
            // events.
            DefautPrintDocument.BeginPrint += BeginPrint;
            DefautPrintDocument.PrintPage += PrintPage;
            DefautPrintDocument.EndPrint += EndPrint;

            // With OriginAtMargins true, drawing coordinates are measured from the margin bounds,
            // and the zero margins add no inset.
            DefautPrintDocument.OriginAtMargins = true;
            DefautPrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

            // Both dialogs share the one document, so its handlers and settings apply whether the
            // job is previewed or printed.
            DefaultPreviewDialog.Document = DefautPrintDocument;
            DefaultPrintDialog.Document = DefautPrintDocument;

            // Logging is on by default, but RecordLog still skips when OwnerSpot is null.
            IsRecordPrintLog = true;
        }
        #endregion

        #region Properties
        public PrintDocument DefautPrintDocument
        {
            get { return _printDocument; }
        }

        public PrintDialog DefaultPrintDialog
        {
            get { return _printDialog; }
        }

        public PrintPreviewDialog DefaultPreviewDialog
        {
            get { return _printPreviewDialog; }
        }
        #endregion

        #region ISupportPrintView

        public string OperationType { get; set; }
        public string OperationRemark { get; set; }
        public bool ShowPreview { get; set; }
        public CLSpot OwnerSpot { get; private set; }


        protected virtual void OnPrintSuccessed(EventArgs e)
        {
            if (PrintSuccessed != null)
            {
                PrintSuccessed(this, e);
            }
        }
        public event EventHandler PrintSuccessed;
        #endregion

        #region 打印事件处理方法

        /// <summary>
        /// 开始打印
        /// </summary>
        protected virtual void BeginPrint(object sender, PrintEventArgs e)
        {
            // Sets the job name shown by the print spooler to "1" at the start of each job; the
            // page counter is not reset here.
            DefautPrintDocument.DocumentName = "1";
        }
        /// <summary>
        /// 当前页是否是反面
        /// </summary>
        protected virtual bool IsPrintSide()
        {
            // Example: index 1 is a front page, index 2 a back page.
            return _printIndex % 2 == 0;
        }

        /// <summary>
        /// 是否还有下一页需要打印
        /// </summary>
        /// <returns></returns>
        protected virtual bool HasMorePage()
        {
            // After the front page the counter is 2, so 2 % 2 != 1 and 2 < 5 both hold and the
            // back page follows; after the back page it is 3, which is odd, so printing stops
            // after at most two pages.
            return _printIndex % 2 != 1 && _printIndex < 5;
        }

        /// <summary>
        /// 开始打印每页
        /// </summary>
        protected virtual void PrintPage(object sender, PrintPageEventArgs e)
        {
            //record
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
            // The four quality settings are saved so the finally block can restore them even if
            // drawing throws.
            InterpolationMode interpolationMode = e.Graphics.InterpolationMode;
            CompositingQuality compositingQuality = e.Graphics.CompositingQuality;
            TextRenderingHint textRenderingHint = e.Graphics.TextRenderingHint;

            try
            {
                //change setup.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

                //print.
                if (IsPrintSide())
                {
                    PrintSide(e.Graphics, _defaultPrintTestJoin);
                }
                else
                {
                    PrintFront(e.Graphics, _defaultPrintTestJoin);
                }

                // The counter advances before HasMorePage is asked, so HasMorePage judges the
                // number of the next page.
                _printIndex++;
                e.HasMorePages = HasMorePage();
            }
            finally
            {
                //recover
                e.Graphics.SmoothingMode = smoothingMode;
                e.Graphics.InterpolationMode = interpolationMode;
                e.Graphics.CompositingQuality = compositingQuality;
                e.Graphics.TextRenderingHint = textRenderingHint;
            }
        }

        /// <summary>
        /// 打印完成
        /// </summary>
        protected virtual void EndPrint(object sender, PrintEventArgs e)
        {
            // Previews are not logged, yet PrintSuccessed is raised after previews as well as real
            // prints.
            if (e.PrintAction != PrintAction.PrintToPreview)
            {
                RecordLog();
            }
            OnPrintSuccessed(new EventArgs());
        }
        #endregion

        /// <summary>
        /// Record log
        /// </summary>
        protected virtual void RecordLog()
        {
            if (!IsRecordPrintLog)
            {
                return;
            }
            if (OwnerSpot == null)
            {
                return;
            }

            // The log is written on a BackgroundWorker thread, off the calling thread. It reads
            // OwnerSpot, _defaultPrintTestJoin and the operation fields when the work runs, not
            // when it is queued.
            var bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.DoWork += delegate(object o, System.ComponentModel.DoWorkEventArgs args)
            {
                PrintCardLogRecorder.DefaultRecorder.RecordLog(OwnerSpot, _defaultPrintTestJoin, OperationType, OperationRemark);
            };
            bgWorker.RunWorkerAsync();
        }

        #region Methods
        /// <summary>
        /// 打印指定的报名信息(打印机)
        /// </summary>
        /// <param name="join"></param>
        public virtual void PrintToPrinter(CLEventUserJoin join)
        {
            this._defaultPrintTestJoin = join;
            if (this._defaultPrintTestJoin == null)
            {
                // A null join falls back to the first normal registration of the spot's event (or
                // the current event), by ascending JoinId.
                this._defaultPrintTestJoin = EventJoinModel.GetFirstByFilter(DefaultEventJoinCondition);
            }

            // Reset here so each call starts on the front page. Duplex is read from the subclass
            // on each call because it depends on the loaded design or style.
            _printIndex = 1;
            DefautPrintDocument.PrinterSettings.Duplex = Duplex;
            if (ShowPreview)
            {
                // The preview is modal and owned by the main form; it renders through the same
                // PrintPage handler, and EndPrint then skips the log.
                DefaultPreviewDialog.ShowDialog(ApplicationFramework.FormMain);
            }
            else
            {
                DefautPrintDocument.Print();
            }
        }
        #endregion

        /// <summary>
        /// 是否记录打印日志
        /// </summary>
        public bool IsRecordPrintLog { get; set; }
    }
}
