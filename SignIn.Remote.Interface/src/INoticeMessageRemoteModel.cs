using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Notices sent for an event.
    /// </summary>
    public interface INoticeMessageRemoteModel
    {
        IList<CLNoticeMessage> RefreshEventSendLogs(long eventId);
    }
}
