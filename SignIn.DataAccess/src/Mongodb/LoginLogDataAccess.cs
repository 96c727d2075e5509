/*
 * Persists CLLoginLog entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class LoginLogDataAccess : AbstractMongodbDao<SignIn.Entity.CLLoginLog>, SignIn.DataAccess.Interface.ILoginLogDataAccess
{
    public LoginLogDataAccess()
    {
    }
}
}
