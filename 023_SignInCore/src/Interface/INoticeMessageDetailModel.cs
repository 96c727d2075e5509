using SignIn.Common;
using System;
using System.Collections.Generic;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface INoticeMessageDetailModel : IModelBase<NoticeMessageDetail>
    {
        [AutoDownload(typeof(INoticeMessageDetailRemoteModel))]
        IList<NoticeMessageDetail> GetEventNoticeMessageDetails(long eventId,long messageId);
    }
}
