/*
 * Inherits all generic SQLite operations unchanged for DistributionRule entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.Predistribution;

namespace SignIn.DataAccess.Sqlite
{
    public class DistributionRuleDataAccess : AbstractSqliteDao<DistributionRule>, IDistributionRuleDataAccess
    {

    }
}
