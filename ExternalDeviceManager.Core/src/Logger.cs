/*
 * Static entry point to four log files under the application's Logs folder, each backed by its own
 * LogWriter created when the class is first used. The general log's name carries a year-month-day
 * stamp taken at that moment, so one run keeps writing to the same file. WriteLog builds a
 * multi-line entry. The other three methods each write one line holding a millisecond timestamp,
 * the direction and, where given, the card id and flag.
 */
using System;
using System.Text;
using System.IO;

namespace ExternalDeviceManager.Core
{
    public static class Logger
    {
        private static readonly LogWriter ExternalLogWriter = new LogWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("Logs/ExternalLog{0}.log", DateTime.Now.ToString("yyyyMMdd"))));
        private static readonly LogWriter NotCarryIdentityLogWriter = new LogWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs/NotCarryIdentitys.log"));
        private static readonly LogWriter NotAllowLogWriter = new LogWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs/NotAllowIdentitys.log"));
        private static readonly LogWriter RecivedCardLogWriter = new LogWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs/RecivedCardLogs.log"));

        /// <summary>
        /// The level reads Error when an exception is passed and Info otherwise, and the exception
        /// text follows the message. Any failure inside the method is swallowed.
        /// </summary>
        public static void WriteLog(string message, Exception e = null)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format("时间：[{0}]    线程：[{1}]    级别：[{2}]", DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, e == null ? "Info" : "Error"));
                sb.AppendLine(message);
                if (e != null)
                {
                    sb.AppendLine(e.ToString());
                }
                ExternalLogWriter.WriteLog(sb.ToString());
            }
            catch (Exception)
            {

            }
        }

        public static void WriteNotCarryIdentityLog(string direction)
        {
            NotCarryIdentityLogWriter.WriteLog(string.Format("时间：[{0}]  方向：[{1}]  参会者未携带胸卡或者未检测到有效胸卡！", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), direction));
        }

        public static void WriteNotAllowLog(string id,string direction)
        {
            NotAllowLogWriter.WriteLog(string.Format("时间：[{0}]  方向：[{1}]  卡号：[{2}] 参会者没有被允许进入此区域！", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), direction, id));
        }

        public static void WriteRecivedCardLog(string id, string direction,string flag)
        {
            RecivedCardLogWriter.WriteLog(string.Format("时间：[{0}]  方向：[{1}]  接收到的卡号：[{2}]  标志：[{3}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), direction, id,flag));
        }
    }
}
