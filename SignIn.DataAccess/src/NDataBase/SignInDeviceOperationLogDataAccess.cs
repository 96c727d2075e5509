/*
 * Binds SignInDeviceOperationLog entities to AbstractNDatabaseDao, taking all data access from
 * that base.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
  public class SignInDeviceOperationLogDataAccess : AbstractNDatabaseDao<SignInDeviceOperationLog>, ISignInDeviceOperationLogDataAccess
  {
  }
}
