using System.Windows.Forms;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Controls.BaseControls;

namespace SignIn.Controls.Navgation
{
    public class UcNavgationButton : NoFoucsButton
    {
        /// <summary>
        /// Holds the page this button opens; nothing here guards against null.
        /// </summary>
        public UserControl LinkedControl { get; set; }
    }
}
