using System.Data.Common;

using SignIn.Entity;
using SignIn.DataAccess.Interface;

namespace SignIn.DataAccess.NDatabase
{
  /// <summary>
  /// Message Access Implamentation
  /// </summary>
  public class DeviceMessageRelationDataAccess : AbstractNDatabaseDao<DeviceMessageRelation>, IDeviceMessageRelationDataAccess
  {
  }
}
