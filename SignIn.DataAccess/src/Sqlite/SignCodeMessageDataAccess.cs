/*
 * Gives ISignCodeMessageDataAccess a SQLite store for CLSignCodeMessage, adding no members beyond
 * AbstractSqliteDao.
 */
namespace SignIn.DataAccess.Sqlite
{
    using SignIn.DataAccess.Interface;
    using SignIn.Entity;
    public class SignCodeMessageDataAccess : AbstractSqliteDao<CLSignCodeMessage>, ISignCodeMessageDataAccess
    {
    }
}
