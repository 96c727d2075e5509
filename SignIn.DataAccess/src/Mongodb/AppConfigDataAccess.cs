/*
 * Persists AppConfig entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class AppConfigDataAccess : AbstractMongodbDao<SignIn.Entity.AppConfig>, SignIn.DataAccess.Interface.IAppConfigDataAccess
{
    public AppConfigDataAccess()
    {
    }
}
}
