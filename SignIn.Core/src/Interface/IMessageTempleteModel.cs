/*
 * Local model of CLSMSTemplate, plus a per-user template read tagged AutoDownload with
 * IMessageTempleteRemoteModel.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IMessageTempleteModel : IModelBase<CLSMSTemplate>
    {
        [AutoDownload(typeof(IMessageTempleteRemoteModel))]
        IList<CLSMSTemplate> GetUserMessageTemplates(long userId);
    }
}
