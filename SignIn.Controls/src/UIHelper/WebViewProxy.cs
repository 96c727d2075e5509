/*
 * Declares an empty public class with no fields, properties or methods.
 */
using System.Windows.Forms;

namespace SignIn.Controls.UIHelper
{
    public class WebViewProxy
    {
    }
}
