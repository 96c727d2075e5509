/*
 * Declares one call that returns the recipient details of a single notice, chosen by event id and
 * message id.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Recipients of a notice.
    /// </summary>
    public interface INoticeMessageDetailRemoteModel
    {
        IList<NoticeMessageDetail> GetEventNoticeMessageDetails(long eventId, long messageId);
    }
}
