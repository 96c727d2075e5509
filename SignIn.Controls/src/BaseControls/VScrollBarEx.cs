/*
 * Vertical variant of ScrollBarEx. CreateParams ORs 1 into the window style, DefaultSize is
 * DefaultArrawSize.Width wide and 80 pixels tall, and RightToLeft is fixed to No.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{

    public class VScrollBarEx : ScrollBarEx
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.Style |= 1;
                return createParams;
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(DefaultArrawSize.Width, 80);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override RightToLeft RightToLeft
        {
            get
            {
                return RightToLeft.No;
            }
            // Assigned values are discarded, so the getter always returns RightToLeft.No.
            set
            {
            }
        }
        
    }
}
