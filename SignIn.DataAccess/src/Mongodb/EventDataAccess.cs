/*
 * Persists CLEvent entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class EventDataAccess : AbstractMongodbDao<SignIn.Entity.CLEvent>, SignIn.DataAccess.Interface.IEventDataAccess
{
    public EventDataAccess()
    {
    }
}
}
