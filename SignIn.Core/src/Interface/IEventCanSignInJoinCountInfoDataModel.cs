/*
 * Model for EventCanSignInJoinCountInfo with one AutoDownload-tagged refresh, keyed by event id
 * and a nullable scrmCompanyId, naming IEventCanSignInJoinCountInfoDataRemoteModel.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IEventCanSignInJoinCountInfoDataModel : IModelBase<EventCanSignInJoinCountInfo>
    {
        [AutoDownload(typeof(IEventCanSignInJoinCountInfoDataRemoteModel))]
        EventCanSignInJoinCountInfo RefreshEventCanSignInJoinCountInfo(long eid, long? scrmCompanyId);
    }
}
