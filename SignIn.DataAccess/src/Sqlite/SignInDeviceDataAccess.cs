/*
 * Gives ISignInDeviceDataAccess a SQLite store for CLSignInDevice, adding no members beyond
 * AbstractSqliteDao.
 */
namespace SignIn.DataAccess.Sqlite
{
    using SignIn.DataAccess.Interface;
    using SignIn.Entity;
    public class SignInDeviceDataAccess : AbstractSqliteDao<CLSignInDevice>, ISignInDeviceDataAccess
    {
    }
}
