/*
 * Binds SignInEventDevice records to AbstractMongodbDao and its interface, adding no members.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
    public class SignInEventDeviceDataAccess : AbstractMongodbDao<SignInEventDevice>, ISignInEventDeviceDataAccess
    {
    }
}
