using System.Windows.Forms;

namespace ExpApp
{
    /// <summary>
    /// The message box the external screen closes when sign-in is stopped (FrmMain.CloseMsgForm).
    /// </summary>
    public class FormMsg : Form
    {
    }
}
