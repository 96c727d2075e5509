/*
 * Appends timestamped log entries to a per-day file under the Logs folder in the application base
 * directory, marking each as Error when an exception is passed and Info otherwise.
 */
using System;
using System.IO;
using System.Threading;

namespace ExpApp.Classes
{
    public static class Logger
    {
        public static void WriteLog(string message, Exception e = null)
        {
            try
            {
                // The yyyyMMdd date suffix gives one file per calendar day, and the writer opens
                // it in append mode. Exceptions from building or writing an entry are swallowed.
                string logPath = string.Format(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Logs/ExtScreen{0}.log"), DateTime.Now.ToString("yyyyMMdd"));
                using (StreamWriter sw = new StreamWriter(logPath, true))
                {
                    sw.WriteLine("时间：[{0}]    线程：[{1}]    级别：[{2}]", DateTime.Now, Thread.CurrentThread.ManagedThreadId, (e == null ? "Info" : "Error"));
                    sw.WriteLine(message);
                    if (e != null)
                    {
                        sw.WriteLine(e.ToString());
                    }
                    sw.WriteLine(" ");
                    sw.Flush();
                }
            }
            catch (Exception)
            { }
        }
    }
}
