/*
 * Gives DistributionRule entities the inherited NDatabase data-access operations behind
 * IDistributionRuleDataAccess, adding no members.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity.Predistribution;
namespace SignIn.DataAccess.NDatabase
{
    public class DistributionRuleDataAccess : AbstractNDatabaseDao<DistributionRule>, IDistributionRuleDataAccess, IDataAccess<DistributionRule>, IDataAccess
    {
    }
}
