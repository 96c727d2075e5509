/*
 * Binds SignInEventDevice entities to AbstractSqliteDao and adds no members of its own.
 */
using System.Data.Common;

using SignIn.Entity;
using SignIn.DataAccess.Interface;

namespace SignIn.DataAccess.Sqlite
{
  public class SignInEventDeviceDataAccess : AbstractSqliteDao<SignInEventDevice>, ISignInEventDeviceDataAccess
  {
  }
}
