using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    /// <summary>
    /// Local model of NoticeMessageDetail, plus a read of one message's details within an event,
    /// tagged AutoDownload with INoticeMessageDetailRemoteModel.
    /// </summary>
    public interface INoticeMessageDetailModel : IModelBase<NoticeMessageDetail>
    {
        [AutoDownload(typeof(INoticeMessageDetailRemoteModel))]
        IList<NoticeMessageDetail> GetEventNoticeMessageDetails(long eventId,long messageId);
    }
}
