/*
 * A button base that holds per-mode opt-out flags and the look to use in those modes, and holds
 * back Click while the application is in any mode this button opted out of.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework;

namespace SignIn.Components.BaseControls
{
    public class NoFoucsButton : Button
    {
        public bool Selectable
        {
            get { return false; }
            // The getter always returns false, and assigning any value, true or false, clears the
            // Selectable style.
            set { SetStyle(ControlStyles.Selectable, false); }
        }

        public bool NotSupportLanClientModel { get; set; }

        public bool NotSupportOfflineModel { get; set; }

        public bool NotSupportPartialClientModel { get; set; }

        public Image NotSupportBackgroundImage { get; set; }

        public Font NotSupportFont { get; set; }

        [DefaultValue(typeof(Color), "Transparent")]
        public Color NotSupportForeColor { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // Each check returns before base.OnClick, so Click handlers don't run in that mode;
            // the three checks are independent, and any one of them is enough.
            if (ApplicationFramework.CurrentParameter.IsLanClient && NotSupportLanClientModel)
            {
                return;
            }
            if (ApplicationFramework.CurrentParameter.IsPartialClient && NotSupportPartialClientModel)
            {
                return;
            }
            if (ApplicationFramework.CurrentParameter.IsOffline && NotSupportOfflineModel)
                return;
            base.OnClick(e);
        }
    }
}
