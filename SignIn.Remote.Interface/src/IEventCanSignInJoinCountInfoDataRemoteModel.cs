using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// How many joins an event may still sign in.
    /// </summary>
    public interface IEventCanSignInJoinCountInfoDataRemoteModel
    {
        EventCanSignInJoinCountInfo RefreshEventCanSignInJoinCountInfo(long eid, long? scrmCompanyId);
    }
}
