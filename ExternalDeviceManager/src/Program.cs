/*
 * Runs the Windows Forms app on one main form built from the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace ExternalDeviceManager
{
    static class Program
    {
        /// <summary>
        /// 外接设备管理程序入口：参数为签到服务地址和所属进程ID
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Missing arguments become null and 0; a non-numeric second argument makes int.Parse
            // throw.
            Application.Run(new FrmMain(args.Length > 0 ? args[0] : null, args.Length > 1 ? int.Parse(args[1]) : 0));
        }
    }
}
