/*
 * Appends entries tagged with time and thread to a per-day file under Logs, marking an entry Error
 * when an exception is passed and Info otherwise.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SignIn.Cef
{
    internal static class Logger
    {
        public static void WriteLog(string message, Exception e = null)
        {
            try
            {
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs/CefSharp{0}.log");

                // The day fills the name as yyyyMMdd, and true opens the file for appending.
                using (var sw = new StreamWriter(string.Format(path, DateTime.Now.ToString("yyyyMMdd")), true))
                {
                    sw.WriteLine("时间：[{0}]    线程：[{1}]    级别：[{2}]", DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, e == null ? "Info" : "Error");
                    sw.WriteLine(message);
                    if (e != null)
                    {
                        sw.WriteLine(e.ToString());
                    }
                    sw.WriteLine(" ");

                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing Logs folder, goes to the console instead of
                // reaching the caller.
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
