/*
 * Inherits all generic SQLite operations unchanged for CLLoginLog entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    public class LoginLogDataAccess : AbstractSqliteDao<CLLoginLog>, ILoginLogDataAccess
    {

    }
}
