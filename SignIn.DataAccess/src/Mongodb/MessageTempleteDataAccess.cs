/*
 * Persists CLSMSTemplate entities using the shared MongoDB base behaviour without changes.
 */
namespace SignIn.DataAccess.Mongodb
{
public class MessageTempleteDataAccess : AbstractMongodbDao<SignIn.Entity.CLSMSTemplate>, SignIn.DataAccess.Interface.IMessageTempleteDataAccess
{
    public MessageTempleteDataAccess()
    {
    }
}
}
