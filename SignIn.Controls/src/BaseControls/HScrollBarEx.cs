/*
 * Horizontal form of ScrollBarEx. It passes the window style through unchanged and defaults to 80
 * pixels long by one default arrow height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    public class HScrollBarEx : ScrollBarEx
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                int createParamsStyle = createParams.Style;
                createParams.Style = createParamsStyle;

                return createParams;
            }
        }

        protected override Size DefaultSize
        {
            get { return new Size(80, DefaultArrawSize.Height); }
        }
    }
}
