/*
 * Persists CLUser entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class UserDataAccess : AbstractMongodbDao<SignIn.Entity.CLUser>, SignIn.DataAccess.Interface.IUserDataAccess
{
    public UserDataAccess()
    {
    }
}
}
