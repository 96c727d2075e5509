/*
 * Binds DeviceMessage records to AbstractMongodbDao and IDeviceMessageDataAccess, adding no
 * members.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Mongodb
{
    public class DeviceMessageDataAccess : AbstractMongodbDao<DeviceMessage>, IDeviceMessageDataAccess
    {
    }
}
