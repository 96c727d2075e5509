/*
 * Data access for CLSignInMsgSendRequest; declares no members, inheriting AbstractNDatabaseDao
 * behind ISignInSendMessageRequestDataAccess.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class SignInSendMessageRequestDataAccess: AbstractNDatabaseDao<CLSignInMsgSendRequest>,ISignInSendMessageRequestDataAccess
    {
        
    }
}
