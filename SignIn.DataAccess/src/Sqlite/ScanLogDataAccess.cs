/*
 * Inherits all generic SQLite operations unchanged for CLScanLog entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    public class ScanLogDataAccess : AbstractSqliteDao<CLScanLog>, IScanLogDataAccess
    {

    }
}
