/*
 * Persists CLJoinContact entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class JoinContactDataAccess : AbstractMongodbDao<SignIn.Entity.CLJoinContact>, SignIn.DataAccess.Interface.IJoinContactDataAccess
{
    public JoinContactDataAccess()
    {
    }
}
}
