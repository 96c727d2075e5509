/*
 * Prints one registrant's card with one design and records the print afterwards. The constructor
 * gets a printer for the design from DesignPrinterFactory and subscribes to its success event.
 * Print sets the preview flag and sends the registrant to the printer. When the printer reports
 * success, a log record is written on a BackgroundWorker unless the action was a preview, and then
 * PrintJoinSuccessed is raised to this class's own subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters.Print.CardDesign
{
    /// <summary>
    /// 快速打印工作者，封装了打印完成后的记录行为
    /// </summary>
    public class QuickPrintWorker
    {
        private readonly IDesignPrinter _designPrinter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public QuickPrintWorker(CLEventUserJoin join, ChestCardDesign design, string operationType, string remark, CLSpot spot = null)
        {
            // A registrant and a design are both required; the spot may be null and is passed
            // through to the log as it is.
            if (join == null) throw new ArgumentNullException("join");
            if (design == null) throw new ArgumentNullException("design");


            Join = join;
            Spot = spot;
            OperationType = operationType;
            Remark = remark;
            _designPrinter = DesignPrinterFactory.GetDesignPrinter(design);
            // Each instance subscribes its own handler, so the printer keeps a reference to this
            // worker.
            _designPrinter.PrintSuccessed += _designPrinter_PrintSuccessed;
        }

        public CLEventUserJoin Join { get; private set; }            

        public CLSpot Spot { get; private set; }

        /// <summary>
        /// 记录的操作类型
        /// </summary>
        public string OperationType { get; private set; }
        /// <summary>
        /// 记录的备注
        /// </summary>
        public string Remark { get; private set; }

        /// <summary>
        /// 执行打印
        /// </summary>
        public void Print(bool showPreview = false)
        {
            // The preview flag is set on every call, so a previous preview setting does not carry
            // over.
            _designPrinter.ShowPreview = showPreview;
            _designPrinter.PrintToPrinter(Join);
        }

        protected virtual void _designPrinter_PrintSuccessed(object sender, PrintJoinSuccessedEventArgs e)
        {
            OnPrintJoinSuccessed(e);
        }
        /// <summary>
        /// 记录打印日志
        /// </summary>
        protected virtual void OnPrintJoinSuccessed(PrintJoinSuccessedEventArgs e)
        {
            // Previews are not logged; only real print actions write a record.
            if (e.PrintAction != PrintAction.PrintToPreview)//如果不是预览操作，则保存
            {
                // Logging runs on a BackgroundWorker and the event below is raised without waiting
                // for it. No completion handler is attached, so a failure inside RecordLog is not
                // seen here.
                var bg = new BackgroundWorker();
                bg.DoWork += (o, args) =>
                {
                    PrintCardLogRecorder.DefaultRecorder.RecordLog(_designPrinter.Design, Join, OperationType, Remark,
                                                                  true,
                                                                  Spot);
                };
                bg.RunWorkerAsync();
            }
            // Subscribers are notified for previews as well as real prints.
            if (PrintJoinSuccessed != null)
                PrintJoinSuccessed(this, e);
        }

        /// <summary>
        /// 打印成功事件
        /// </summary>
        public event EventHandler<PrintJoinSuccessedEventArgs> PrintJoinSuccessed;
    }
}
