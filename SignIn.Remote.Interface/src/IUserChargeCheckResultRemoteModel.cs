/*
 * Declares charge checks for an event, either one typed check or all checks as a string map, plus
 * a user status map by user id.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Charge and status checks of the user.
    /// </summary>
    public interface IUserChargeCheckResultRemoteModel
    {
        UserChargeCheckResult GetChargeCheckResult(long eventId, CheckUserChargeType type);
        Dictionary<string, string> GetChargeCheckResult(long eventid);
        Dictionary<string, string> GetUserStatus(long userId);
    }
}
