/*
 * Binds CLSpotGroup records to AbstractMongodbDao and ISpotGroupDataAccess, adding no members.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
    public class SpotGroupDataAccess : AbstractMongodbDao<CLSpotGroup>, ISpotGroupDataAccess
    {
    }
}
