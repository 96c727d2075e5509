/*
 * Persists DistributionRule entities with the inherited MongoDB add, query and delete operations.
 */
namespace SignIn.DataAccess.Mongodb
{
public class DistributionRuleDataAccess : AbstractMongodbDao<SignIn.Entity.Predistribution.DistributionRule>, SignIn.DataAccess.Interface.IDistributionRuleDataAccess
{
    public DistributionRuleDataAccess()
    {
    }
}
}
