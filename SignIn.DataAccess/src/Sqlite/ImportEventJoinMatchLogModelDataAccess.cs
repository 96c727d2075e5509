/*
 * Inherits all generic SQLite operations unchanged for ImportEventJoinMatchLog entities.
 */
using SignIn.Entity;
using SignIn.DataAccess.Interface;

namespace SignIn.DataAccess.Sqlite
{
    public class ImportEventJoinMatchLogModelDataAccess : AbstractSqliteDao<ImportEventJoinMatchLog>, IImportEventJoinMatchLogModelDataAccess
    {
    }
}
