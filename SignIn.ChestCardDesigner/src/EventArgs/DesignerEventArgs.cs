/*
 * Carries the front card style, optional back style and duplex print setting to designer event
 * handlers. The constructor checks that a front style exists and that duplex printing has a back
 * style. All values are read-only after construction except Handled, which a handler sets to
 * report the work is done.
 */
using SignIn.Entity.ChestCardDesign;
using System;
using SignIn.Framework.Resource;

namespace SignIn.ChestCardDesigner.EventArgs
{
    /// <summary>
    /// 胸卡设计器事件参数
    /// </summary>
    public class DesignerEventArgs : System.EventArgs
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DesignerEventArgs(ChestCardCanvas frontStyle, bool isOpenDuplexPrint = false,
            ChestCardCanvas sideStyle = null, double correctPrintOffsetX = 0)
        {
            if (frontStyle == null) throw new ArgumentNullException(nameof(frontStyle));
            // A back style is required only when duplex printing is on; with it off, a null back
            // style is accepted.
            if (isOpenDuplexPrint && sideStyle == null)
                throw new ArgumentException(SR.GetResource("无效的背面样式！"));

            this.FrontStyle = frontStyle;
            this.IsOpenDuplexPrint = isOpenDuplexPrint;
            this.SideStyle = sideStyle;
            this.CorrectPrintOffsetX = correctPrintOffsetX;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 正面打印样式
        /// </summary>
        public ChestCardCanvas FrontStyle { get; private set; }

        /// <summary>
        /// 是否开始双面打印
        /// </summary>
        public bool IsOpenDuplexPrint { get; private set; }

        /// <summary>
        /// 背面打印样式
        /// </summary>
        public ChestCardCanvas SideStyle { get; private set; }

        /// <summary>
        /// 正背面图片偏移量
        /// </summary>
        public double CorrectPrintOffsetX { get; private set; }

        /// <summary>
        /// 任务处理完成
        /// </summary>
        public bool Handled { get; set; }

        #endregion
    }
}
