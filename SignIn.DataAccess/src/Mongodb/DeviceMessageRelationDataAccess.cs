/*
 * Binds DeviceMessageRelation records to AbstractMongodbDao and its interface, adding no members
 * of its own.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
    public class DeviceMessageRelationDataAccess : AbstractMongodbDao<DeviceMessageRelation>, IDeviceMessageRelationDataAccess
    {
    }
}
