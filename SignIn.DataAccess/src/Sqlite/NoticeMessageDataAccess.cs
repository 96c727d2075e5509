/*
 * Inherits all generic SQLite operations unchanged for CLNoticeMessage entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    public class NoticeMessageDataAccess : AbstractSqliteDao<CLNoticeMessage>, INoticeMessageDataAccess
    {

    }
}
