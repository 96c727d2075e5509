/*
 * Defines a base exception that records the entry assembly version and OS version when created and
 * prints them ahead of the usual exception text, plus two subclasses: one for operations
 * unavailable in LAN mode and one carrying a rejected event id.
 */
using System;
using System.Reflection;

namespace SignIn.Common.Exceptions
{
    /// <summary>
    /// SignIn所有异常的基类
    /// </summary>
    public class SignInBaseException : Exception
    {
        public SignInBaseException(string message, Exception innerException = null)
            : base(message, innerException)
        {
            Version = "v" + Assembly.GetEntryAssembly().GetName().Version;
            OsVersion = Environment.OSVersion;
        }

        public string Version { get; private set; }

        public OperatingSystem OsVersion { get; private set; }

        public override string ToString()
        {
            var baseMessage = base.ToString();
            // One header line, then CRLF, then the standard message and stack trace.
            return string.Format("Version:{0}    OsVersion:{1}\r\n{2}", Version,
                OsVersion, baseMessage);
        }
    }

    /// <summary>
    /// 局域网模式不支持某操作
    /// </summary>
    public class LanModelNotSupportedException : SignInBaseException
    {
        public LanModelNotSupportedException()
            : this("局域网模式不支持此操作！")
        {
        }

        public LanModelNotSupportedException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// 无效的eventId
    /// </summary>
    public class InvalidEventException : SignInBaseException
    {
        /// <summary>
        /// Chains to the next constructor with a default message, so the event id is stored either
        /// way.
        /// </summary>
        public InvalidEventException(long eventId, Exception innerException = null)
            : this(eventId, "无效的会议Id或者当前会议已经被删除", innerException)
        {
        }

        public InvalidEventException(long eventId, string message, Exception innerException = null)
            : base(message, innerException)
        {
            InvalidEventId = eventId;
        }

        public long InvalidEventId { get; private set; }
    }
}
