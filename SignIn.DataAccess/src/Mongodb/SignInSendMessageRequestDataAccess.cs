/*
 * Persists CLSignInMsgSendRequest entities with the inherited MongoDB add, query and delete
 * operations.
 */
namespace SignIn.DataAccess.Mongodb
{
public class SignInSendMessageRequestDataAccess : AbstractMongodbDao<SignIn.Entity.CLSignInMsgSendRequest>, SignIn.DataAccess.Interface.ISignInSendMessageRequestDataAccess
{
    public SignInSendMessageRequestDataAccess()
    {
    }
}
}
