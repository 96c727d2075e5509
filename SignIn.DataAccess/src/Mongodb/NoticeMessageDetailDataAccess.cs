/*
 * Persists NoticeMessageDetail entities with the inherited MongoDB add, query and delete
 * operations.
 */
namespace SignIn.DataAccess.Mongodb
{
public class NoticeMessageDetailDataAccess : AbstractMongodbDao<SignIn.Entity.NoticeMessageDetail>, SignIn.DataAccess.Interface.INoticeMessageDetailDataAccess
{
    public NoticeMessageDetailDataAccess()
    {
    }
}
}
