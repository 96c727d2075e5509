/*
 * Inherits all generic SQLite operations unchanged for CLJoinContact entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    public class JoinContactDataAccess : AbstractSqliteDao<CLJoinContact>, IJoinContactDataAccess
    {

    }
}
