/*
 * Inherits all generic SQLite operations unchanged for CLPrintGroup entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    public class PrintGroupDataAccess : AbstractSqliteDao<CLPrintGroup>, IPrintGroupDataAccess
    {

    }
}
