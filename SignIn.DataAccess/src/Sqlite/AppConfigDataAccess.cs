/*
 * Inherits all generic SQLite operations unchanged for AppConfig entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    public class AppConfigDataAccess : AbstractSqliteDao<AppConfig>, IAppConfigDataAccess
    {

    }
}
