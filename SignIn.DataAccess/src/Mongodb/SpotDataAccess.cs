/*
 * Persists CLSpot entities using the shared MongoDB base behaviour unchanged.
 */
namespace SignIn.DataAccess.Mongodb
{
public class SpotDataAccess : AbstractMongodbDao<SignIn.Entity.CLSpot>, SignIn.DataAccess.Interface.ISpotDataAccess
{
    public SpotDataAccess()
    {
    }
}
}
