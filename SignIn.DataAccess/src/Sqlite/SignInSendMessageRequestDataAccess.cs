/*
 * Gives ISignInSendMessageRequestDataAccess a SQLite store for CLSignInMsgSendRequest, adding no
 * members beyond AbstractSqliteDao.
 */
namespace SignIn.DataAccess.Sqlite
{
    using SignIn.DataAccess.Interface;
    using SignIn.Entity;
    public class SignInSendMessageRequestDataAccess : AbstractSqliteDao<CLSignInMsgSendRequest>, ISignInSendMessageRequestDataAccess
    {
    }
}
