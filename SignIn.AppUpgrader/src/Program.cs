using System;
using System.Windows.Forms;

namespace SignIn.AppUpgrader
{
    /// <summary>
    /// Start of the upgrader. The main program runs it as "SignIn.AppUpgrader.exe -v major.minor.build"
    /// (ApplicationFramework.CheckAndStartUpgrade*); the form reads the version from the main exe itself.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmDoUpgrade());
        }
    }
}
