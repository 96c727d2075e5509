/*
 * Inherits all generic SQLite operations unchanged for NoticeMessageDetail entities.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    public class NoticeMessageDetailDataAccess : AbstractSqliteDao<NoticeMessageDetail>, INoticeMessageDetailDataAccess
    {

    }
}
