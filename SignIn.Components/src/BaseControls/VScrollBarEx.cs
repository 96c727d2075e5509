/*
 * Vertical scroll bar built on ScrollBarEx: it adds 1 to the window style and gives a narrow
 * default size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    ///     垂直滚动条控件
    /// </summary>
    public class VScrollBarEx : ScrollBarEx
    {
        /// <summary>
        ///     创建对象
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs style bit 1 into whatever style the base class builds, before the handle is
                // created.
                cp.Style |= 1;
                return cp;
            }
        }

        /// <summary>
        ///     默认大小
        /// </summary>
        protected override Size DefaultSize
        {
            // Width follows the arrow size and height defaults to 80.
            get { return new Size(DefaultArrawSize.Width, 80); }
        }


        /// <summary>
        ///     右对齐
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override RightToLeft RightToLeft
        {
            // Always reports No, and the setter ignores assigned values.
            get { return RightToLeft.No; }
            set { }
        }
    }
}
