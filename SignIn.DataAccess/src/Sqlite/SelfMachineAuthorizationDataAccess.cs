/*
 * Binds SelfMachineUseAuthorizationInfo entities to AbstractSqliteDao for
 * ISelfMachineAuthorizationDataAccess, adding no members of its own.
 */
namespace SignIn.DataAccess.Sqlite
{
  using System.Data.Common;

  using SignIn.DataAccess.Interface;
  using SignIn.Entity.SelfServiceMachine;

  public class SelfMachineAuthorizationDataAccess : AbstractSqliteDao<SelfMachineUseAuthorizationInfo>, ISelfMachineAuthorizationDataAccess
  {
  }
}
