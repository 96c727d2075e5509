/*
 * Persists CLSignInDevice entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class SignInDeviceDataAccess : AbstractMongodbDao<SignIn.Entity.CLSignInDevice>, SignIn.DataAccess.Interface.ISignInDeviceDataAccess
{
    public SignInDeviceDataAccess()
    {
    }
}
}
