/*
 * While the button is disabled, its background image reads as DisabledBackgroundImage, or as the
 * normal image if none is set. Setting BackgroundImage always replaces the normal image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    public class DisabledStyleExButton : Button
    {

        public Image DisabledBackgroundImage { get; set; }

        public override Image BackgroundImage
        {
            get
            {
                if (!this.Enabled)
                {
                    return DisabledBackgroundImage ?? base.BackgroundImage;
                }
                else
                {
                    return base.BackgroundImage;
                }
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

    }
}
