/*
 * Data access for CLSignInDevice; declares no members, inheriting AbstractNDatabaseDao behind
 * ISignInDeviceDataAccess.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class SignInDeviceDataAccess : AbstractNDatabaseDao<CLSignInDevice>, ISignInDeviceDataAccess
    {
        
    }
}
