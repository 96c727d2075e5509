using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    /// <summary>
    /// Local model of CLNoticeMessage, plus a refresh of an event's send logs tagged AutoDownload
    /// with INoticeMessageRemoteModel.
    /// </summary>
    public interface INoticeMessageModel : IModelBase<CLNoticeMessage>
    {
        [AutoDownload(typeof(INoticeMessageRemoteModel))]
        IList<CLNoticeMessage> RefreshEventSendLogs(long eventId);
    }
}
