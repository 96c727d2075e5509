using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SignIn.Platform
{
    /// <summary>
    /// Start of the platform process. ApplicationFramework.Run starts it with the main program's process id: it waits
    /// for that process to end, then offers the error report (FrmSendErrorLog: send the logs, restart the program).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            int ownerId;
            if (args.Length > 0 && int.TryParse(args[0], out ownerId))
            {
                try
                {
                    // Under Mono WaitForExit returns at once for a process that is not our child: poll HasExited.
                    var owner = Process.GetProcessById(ownerId);
                    while (!owner.HasExited) System.Threading.Thread.Sleep(1000);
                }
                catch (ArgumentException)
                {
                    // The owner has already ended.
                }
            }
            Application.EnableVisualStyles();
            Application.Run(new FrmSendErrorLog());
        }
    }
}
