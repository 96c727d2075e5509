/*
 * Local model of CLSignCodeMessage, plus a per-event read tagged AutoDownload with
 * ISendCodeMessageRemoteModel.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISignCodeMessageModel : IModelBase<CLSignCodeMessage>
    {
        [AutoDownload(typeof(ISendCodeMessageRemoteModel))]
        CLSignCodeMessage GetEventCodeMessage(long eventId);
    }
}
