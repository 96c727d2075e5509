/*
 * Model for user charge check results that constructs its own DefaultDataAccess. The lookups by
 * event and check type, by event, and by user id return null. The single and batch AddOrUpdate
 * overrides store nothing, and the batch one reports zero; none of them reach DataAccess.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDatabase;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Entity;

namespace SignIn.Core
{
    public class UserChargeCheckResultModel : AbstractModelBase<UserChargeCheckResult>, IUserChargeCheckResultModel
    {
        public UserChargeCheckResultModel():base(new DefaultDataAccess<UserChargeCheckResult>())
        {
        }

        public UserChargeCheckResult GetChargeCheckResult(long eventId, CheckUserChargeType type)
        {
            return null;
        }

        public override void AddOrUpdate(UserChargeCheckResult entity)
        {
            
        }

        public override int AddOrUpdateBatch(IList<UserChargeCheckResult> entities)
        {
            return 0;
        }

        public Dictionary<string, string> GetChargeCheckResult(long eventid)
        {
            return null;
        }

        public Dictionary<string, string> GetUserStatus(long userId)
        {
            return null;
        }
    }
}
