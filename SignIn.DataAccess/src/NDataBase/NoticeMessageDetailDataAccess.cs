/*
 * Data access for NoticeMessageDetail; declares no members, inheriting AbstractNDatabaseDao behind
 * INoticeMessageDetailDataAccess.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class NoticeMessageDetailDataAccess : AbstractNDatabaseDao<NoticeMessageDetail>, INoticeMessageDetailDataAccess
    {

    }
}
