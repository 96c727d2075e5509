/*
 * Gives IUserDataAccess a SQLite store for CLUser, adding no members beyond AbstractSqliteDao.
 */
namespace SignIn.DataAccess.Sqlite
{
    using SignIn.DataAccess.Interface;
    using SignIn.Entity;
    public class UserDataAccess : AbstractSqliteDao<CLUser>, IUserDataAccess
    {
    }
}
