/*
 * Prints a badge from the style stored on the spot itself: the parsed ChestCardStyle draws the
 * front and its Side draws the back, each through ParseStyleToPrinter. The style's HasSide flag
 * chooses duplex. Through the IsPrintSide and HasMorePage overrides, it also decides whether the
 * base class prints one page or a front then a back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;


namespace SignIn.Presenters.Print
{
    /// <summary>
    /// 实现旧的胸卡打印方法.
    /// 如果有签到点胸卡模板，请实现 DefaultChestCardPrinter,
    /// 不要修改这个方法.
    /// </summary>
    public class OldChestCardStylePrinter : AbstractPrinter
    {
        public OldChestCardStylePrinter(CLSpot spot)
            : base(spot)
        {
            if (spot == null)
            {
                throw new ArgumentNullException("spot");
            }
            // The style is parsed once here and kept for every page; a spot that yields no style
            // is rejected.
            ChestCardStyle = spot.ParseStyle();
            if (ChestCardStyle == null)
            {
                throw new ArgumentException(SR.GetResource("无效的胸卡样式！"));
            }
        }

        /// <summary>
        /// 胸卡样式
        /// </summary>
        public ChestCardStyle ChestCardStyle { get; private set; }


        protected override Duplex Duplex
        {
            get { return ChestCardStyle.HasSide ? Duplex.Horizontal : Duplex.Simplex; }
        }


        /// <summary>
        /// Both overrides return false when there is no back side, so the base sequence stops after
        /// the front page.
        /// </summary>
        protected override bool IsPrintSide()
        {
            return ChestCardStyle.HasSide && base.IsPrintSide();
        }

        protected override bool HasMorePage()
        {
            return ChestCardStyle.HasSide && base.HasMorePage();
        }
        #region 打印 Back/From

        protected override void PrintSide(Graphics g, CLEventUserJoin join)
        {
            ChestCardStyle.Side.ParseStyleToPrinter(g, join);
        }

        protected override void PrintFront(Graphics g, CLEventUserJoin join)
        {
            ChestCardStyle.ParseStyleToPrinter(g, join);
        }
        #endregion


    }
}
