/*
 * Binds ExternalDeviceStatusLog records to AbstractMongodbDao and its interface; every behaviour
 * comes from the base class.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.ExternalDevice;

namespace SignIn.DataAccess.Mongodb
{
    public class ExternalDeviceStatusLogDataAccess : AbstractMongodbDao<ExternalDeviceStatusLog>, IExternalDeviceStatusLogDataAccess
    {
    }
}
