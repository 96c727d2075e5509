/*
 * Contract for a host that shows, counts, removes and clears WinForms user controls.
 */
using System.Windows.Forms;

namespace SignIn.Framework.Interface
{
    public interface IUserRegionContainer
    {
        void Show(UserControl uc);

        int Count { get; }
        void Remove(UserControl uc);

        void Clear();
    }
}
