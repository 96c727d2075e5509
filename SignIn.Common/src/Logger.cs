using System;
using log4net;

namespace SignIn.Common
{
    /// <summary>
    /// Program log through log4net (configured by the program at start). Errors go to the logger of
    /// the given type or of this class, Track messages to the logger named "Track".
    /// </summary>
    public static class Logger
    {
        private static readonly ILog DefaultLog = LogManager.GetLogger(typeof(Logger));

        public static void Error(Exception exception)
        {
            if (exception == null) return;
            DefaultLog.Error(exception.Message, exception);
        }

        public static void Error<T>(Exception exception)
        {
            if (exception == null) return;
            LogManager.GetLogger(typeof(T)).Error(exception.Message, exception);
        }

        public static void Error<T>(object message)
        {
            LogManager.GetLogger(typeof(T)).Error(message);
        }

        public static void Error<T>(object message, Exception exception)
        {
            LogManager.GetLogger(typeof(T)).Error(message, exception);
        }

        public static void Info(object message)
        {
            DefaultLog.Info(message);
        }

        public static void Track(string message)
        {
            LogManager.GetLogger("Track").Info(message);
        }

        /// <summary>
        /// Whether the "Track" logger writes, so callers can skip building track messages.
        /// </summary>
        public static bool TrackingOn
        {
            get { return LogManager.GetLogger("Track").IsInfoEnabled; }
        }
    }
}
