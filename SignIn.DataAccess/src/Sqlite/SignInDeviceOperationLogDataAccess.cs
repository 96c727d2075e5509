/*
 * Binds SignInDeviceOperationLog entities to AbstractSqliteDao, taking all data access from that
 * base.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
  public class SignInDeviceOperationLogDataAccess : AbstractSqliteDao<SignInDeviceOperationLog>, ISignInDeviceOperationLogDataAccess
  {
  }
}
