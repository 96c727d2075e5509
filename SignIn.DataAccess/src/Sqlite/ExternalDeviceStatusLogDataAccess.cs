/*
 * Binds ExternalDeviceStatusLog entities to AbstractSqliteDao, taking all data access from that
 * base.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.ExternalDevice;

namespace SignIn.DataAccess.Sqlite
{
  public class ExternalDeviceStatusLogDataAccess : AbstractSqliteDao<ExternalDeviceStatusLog>, IExternalDeviceStatusLogDataAccess
  {
  }
}
