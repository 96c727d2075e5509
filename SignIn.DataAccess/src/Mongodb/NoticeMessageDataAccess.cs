/*
 * Persists CLNoticeMessage entities using the shared MongoDB base behaviour without changes.
 */
namespace SignIn.DataAccess.Mongodb
{
public class NoticeMessageDataAccess : AbstractMongodbDao<SignIn.Entity.CLNoticeMessage>, SignIn.DataAccess.Interface.INoticeMessageDataAccess
{
    public NoticeMessageDataAccess()
    {
    }
}
}
