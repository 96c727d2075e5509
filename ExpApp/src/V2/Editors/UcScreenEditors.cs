using System.Collections.Generic;
using ExpApp.Classes;

namespace ExpApp.V2.Editors
{
    /// <summary>
    /// Style editor of the welcome screen (section "WelComeSrc", the one UcWinWelcomeScreenView shows).
    /// </summary>
    public class UcWelcomeScreenStyleEditor : UcScreenStyleEditor
    {
        public UcWelcomeScreenStyleEditor(StyleManager manager, IList<string> fields = null)
            : base("WelComeSrc", manager, fields)
        {
        }
    }

    /// <summary>
    /// Style editor of the sign-in result screen (section "SignSrc", the one UcWinSignInResultScreenView shows).
    /// </summary>
    public class UcSignInResultScreenStyleEditor : UcScreenStyleEditor
    {
        public UcSignInResultScreenStyleEditor(StyleManager manager, IList<string> fields = null)
            : base("SignSrc", manager, fields)
        {
        }
    }
}
