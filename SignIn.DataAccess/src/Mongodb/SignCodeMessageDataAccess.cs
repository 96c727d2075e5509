/*
 * Persists CLSignCodeMessage entities using the shared MongoDB base behaviour without changes.
 */
namespace SignIn.DataAccess.Mongodb
{
public class SignCodeMessageDataAccess : AbstractMongodbDao<SignIn.Entity.CLSignCodeMessage>, SignIn.DataAccess.Interface.ISignCodeMessageDataAccess
{
    public SignCodeMessageDataAccess()
    {
    }
}
}
