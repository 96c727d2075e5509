/*
 * Reports an event id that could not be used and keeps that id for callers.
 */
using SignIn.Framework.Resource;
using System;

namespace SignIn.Framework.Exceptions
{
    public class InvalidEventException : SignInBaseException
    {
        /// <summary>
        /// A positive id gets the invalid-id message, while zero or a negative id, e.g. 0, gets the
        /// message asking to check the network connection.
        /// </summary>
        public InvalidEventException(long eventId, Exception innerException = null)
            : this(eventId, eventId > 0 ? SR.GetResource("无效的会议Id，请检查输入的会议Id！") : SR.GetResource("未检测到会议，请检查网络连接！"), innerException)
        {
        }

        public InvalidEventException(long eventId, string message, System.Exception innerException = null)
            : base(message, innerException)
        {
            this.InvalidEventId = eventId;
        }

        public long InvalidEventId { get; private set; }
    }
}
