using System;
using System.Windows.Forms;

namespace CheckAppUpdate
{
    /// <summary>
    /// Start of the wall client's updater: the form starts the download as soon as it is built.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormStart());
        }
    }
}
