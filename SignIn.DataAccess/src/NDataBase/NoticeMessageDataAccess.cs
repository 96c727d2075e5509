/*
 * Data access for CLNoticeMessage; all behaviour comes from AbstractNDatabaseDao, behind
 * INoticeMessageDataAccess.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class NoticeMessageDataAccess:AbstractNDatabaseDao<CLNoticeMessage>,INoticeMessageDataAccess
    {
    }
}
