/*
 * Local model of UserChargeCheckResult with three reads tagged AutoDownload with
 * IUserChargeCheckResultRemoteModel.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IUserChargeCheckResultModel : IModelBase<UserChargeCheckResult>
    {
        [AutoDownload(typeof(IUserChargeCheckResultRemoteModel))]
        UserChargeCheckResult GetChargeCheckResult(long eventId, CheckUserChargeType type);
        /// <summary>
        /// Overload by parameter list: given only an event id it returns a string-to-string
        /// dictionary instead of a typed result.
        /// </summary>
        [AutoDownload(typeof(IUserChargeCheckResultRemoteModel))]
        Dictionary<string, string> GetChargeCheckResult(long eventid);
        [AutoDownload(typeof(IUserChargeCheckResultRemoteModel))]
        Dictionary<string, string> GetUserStatus(long userId);
    }
}
