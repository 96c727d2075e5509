/*
 * Prints a badge from a chest card design. The design's front and optional back styles each draw
 * themselves onto the page Graphics, and its HasSide flag chooses duplex and whether a second page
 * follows. The design is either loaded by the spot's DesignId or passed in directly. Before the
 * first page is drawn, the paper width can be widened once to make room for the design's
 * CorrectPrintOffsetX.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 实现默认的胸卡设计打印机.
    /// </summary>
    public class DefaultChestCardPrinter : AbstractPrinter
    {
        /// <summary>
        /// The first CorrectPrinterOffsetLeft call sets this and nothing clears it, so the paper
        /// width is adjusted at most once per printer instance.
        /// </summary>
        private bool _corrected = false;
        public DefaultChestCardPrinter(CLSpot spot)
            : base(spot)
        {
            // The base constructor has already run at this point, and for a null spot it built its
            // filter from the current event; the checks here then reject the spot.
            if (spot == null)
            {
                throw new ArgumentNullException("spot");
            }
            // A missing or non-positive DesignId is also reported as an ArgumentNullException for
            // spot.
            if ((!spot.DesignId.HasValue || spot.DesignId.Value <= 0))
            {
                throw new ArgumentNullException("spot");
            }
            IChestCardDesignModel model = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>();
            Design = model.GetModelByBusinessId(spot.DesignId.Value);
            if (Design == null)
            {
                throw new ArgumentException(SR.GetResource("无效的胸卡模板！"));
            }
        }

        /// <summary>
        /// Passes a null spot to the base, so the default join filter uses the current event and
        /// RecordLog returns without logging.
        /// </summary>
        public DefaultChestCardPrinter(ChestCardDesign design)
            : base(null)
        {
            if (design == null)
            {
                throw new ArgumentNullException("design");
            }

            Design = design;
        }

        public ChestCardDesign Design { get; private set; }


        protected override Duplex Duplex
        {
            get { return Design.HasSide ? Duplex.Horizontal : Duplex.Simplex; }
        }

        public bool ApplyStyleSizeToPrinter { get; set; }


        /// <summary>
        /// Without a back side every page is a front page and HasMorePage is false, so exactly one
        /// page prints.
        /// </summary>
        protected override bool IsPrintSide()
        {
            return Design.HasSide && base.IsPrintSide();
        }

        protected override bool HasMorePage()
        {
            return Design.HasSide && base.HasMorePage();
        }

      

        #region 打印 Back/From
        /// <summary>
        /// 因为打印机有最小的物理边距限制，所以根据设计的CorrectPrintOffsetX属性
        /// 来配置打印机的物理边界，以能支持负数的边距.
        /// </summary>
        /// <param name="g"></param>
        private void CorrectPrinterOffsetLeft(Graphics g)
        {
            if (_corrected)
            {
                return;
            }
            _corrected = true;
            // A zero offset needs no change. The flag is already set, though, so a later non-zero
            // value on the same instance is not applied.
            if (Design.CorrectPrintOffsetX.Equals(0d))
            {
                return;
            }

            // Only the absolute offset is added to the width, so offsets of -3 and 3 widen the
            // paper equally. The sum is truncated to int when the new PaperSize is built, and the
            // height is copied unchanged.
            var currentPaperSize = DefautPrintDocument.DefaultPageSettings.PaperSize;
            //纸张的左偏移，要设置为偏移量的绝对值.
            double width = currentPaperSize.Width + Math.Abs(ChestCardDesignExt.CovertMillimetersToGraphicsSize(g, true, Design.CorrectPrintOffsetX));
            //高度不能改变.
            int height = currentPaperSize.Height;

            // A new PaperSize with a suffixed name replaces the default one. Because this runs
            // while a page is being drawn, it changes the settings used after that point, not the
            // current page.
            var paperSize = new PaperSize(currentPaperSize.PaperName + "1", (int)width, height);
            DefautPrintDocument.DefaultPageSettings.PaperSize = paperSize;
        }

        protected override void PrintSide(Graphics g, CLEventUserJoin join)
        {
            CorrectPrinterOffsetLeft(g);

            // The style's EventId is aligned with the design's before drawing, and
            // CorrectPrintOffsetX is passed for both offset arguments.
            if (Design.SideStyle.EventId != Design.EventId)
            {
                Design.SideStyle.EventId = Design.EventId;
            }

            Design.SideStyle.PrintCanvasToGraphics(g,true, join, Design.CorrectPrintOffsetX, Design.CorrectPrintOffsetX);
        }

        protected override void PrintFront(Graphics g, CLEventUserJoin join)
        {
            CorrectPrinterOffsetLeft(g);

            // Same steps as the back side, applied to the front style.
            if (Design.FrontStyle.EventId != Design.EventId)
            {
                Design.FrontStyle.EventId = Design.EventId;
            }

            Design.FrontStyle.PrintCanvasToGraphics(g, true, join, Design.CorrectPrintOffsetX, Design.CorrectPrintOffsetX);
        }
        #endregion


    }
}
