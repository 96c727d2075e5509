/*
 * Binds JoinOfflinePayLog entities to AbstractNDatabaseDao, taking all data access from that base
 * unchanged.
 */
namespace SignIn.DataAccess.NDatabase
{
  using System.Data.Common;

  using SignIn.DataAccess.Interface;
  using SignIn.Entity;

  public class JoinOfflinePayLogDataAccess : AbstractNDatabaseDao<JoinOfflinePayLog>, IJoinOfflinePayLogDataAccess
  {
  }
}
