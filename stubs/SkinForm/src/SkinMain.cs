// Stand-in for SkinForm.SkinMain of the third-party SkinForm skin library (not served by any registry).
// Its callers (SignIn.Components FrmMain, SignIn.AppUpgrader FrmDoUpgrade) set only standard Form members, so a plain Form does the work.
using System.Windows.Forms;

namespace SkinForm
{
    /// <summary>
    /// Base of the skinned main and upgrade windows: a plain <see cref="Form"/>.
    /// </summary>
    public class SkinMain : Form
    {
    }
}
