/*
 * Binds ExternalDeviceStatusLog entities to AbstractNDatabaseDao, taking all data access from that
 * base.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.ExternalDevice;

namespace SignIn.DataAccess.NDatabase
{
  public class ExternalDeviceStatusLogDataAccess : AbstractNDatabaseDao<ExternalDeviceStatusLog>, IExternalDeviceStatusLogDataAccess
  {
  }
}
