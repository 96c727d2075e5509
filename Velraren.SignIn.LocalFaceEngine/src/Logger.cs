/*
 * Writes error and info messages through log4net, and each method first asks for the logger named
 * "LocalFaceEngine". Only when that lookup yields null do the generic overloads fall back to a
 * logger named after T, and the others to one named after Logger itself.
 */
using System;
using log4net;
using System.Reflection;

namespace Velraren.SignIn.LocalFaceEngine
{
    static class Logger
    {
        private static ILog GetLogger()
        {
            return LogManager.GetLogger("LocalFaceEngine");
        }
        public static void Error(Exception exception)
        {
            var logger = GetLogger() ?? LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            // The exception's message becomes the log message, and the exception itself is
            // attached for its stack trace.
            logger.Error(exception.Message, exception);
        }

        public static void Error<T>(Exception exception)
        {
            var logger = GetLogger() ?? LogManager.GetLogger(typeof(T));

            logger.Error(exception.Message, exception);
        }
        public static void Error<T>(object message)
        {
            var logger = GetLogger() ?? LogManager.GetLogger(typeof(T));
            // Logs the message alone, with no exception attached.
            logger.Error(message);
        }

        public static void Error<T>(object message, Exception exception)
        {
            var logger = GetLogger() ?? LogManager.GetLogger(typeof(T));
            logger.Error(message, exception);
        }

        public static void Info(object message)
        {
            var logger = GetLogger() ?? LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            logger.Info(message);
        }

        public static void Info<T>(object message)
        {
            var logger = GetLogger() ?? LogManager.GetLogger(typeof(T));
            logger.Info(message);
        }

 }
}
