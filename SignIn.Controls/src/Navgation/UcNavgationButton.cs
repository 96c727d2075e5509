/*
 * Extends NoFoucsButton with LinkedControl, a UserControl reference that callers attach to the
 * button.
 */
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Components.BaseControls;

namespace SignIn.Components.Navgation
{
    public class UcNavgationButton : NoFoucsButton
    {
        public UserControl LinkedControl { get; set; }
    }
}
