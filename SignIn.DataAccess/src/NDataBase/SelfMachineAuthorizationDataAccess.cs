/*
 * Binds SelfMachineUseAuthorizationInfo entities to AbstractNDatabaseDao, taking all data access
 * from that base.
 */
namespace SignIn.DataAccess.NDatabase
{
  using SignIn.DataAccess.Interface;
  using SignIn.Entity.SelfServiceMachine;

  public class SelfMachineAuthorizationDataAccess : AbstractNDatabaseDao<SelfMachineUseAuthorizationInfo>, ISelfMachineAuthorizationDataAccess
  {
  }
}
