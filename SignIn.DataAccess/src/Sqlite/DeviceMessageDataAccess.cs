using System.Data.Common;

using SignIn.Entity;
using SignIn.DataAccess.Interface;

namespace SignIn.DataAccess.Sqlite
{
  /// <summary>
  /// Message Access Implamentation
  /// </summary>
  public class DeviceMessageDataAccess : AbstractSqliteDao<DeviceMessage>, IDeviceMessageDataAccess
  {
  }
}
