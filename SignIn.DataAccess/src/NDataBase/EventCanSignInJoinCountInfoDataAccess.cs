/*
 * Binds EventCanSignInJoinCountInfo entities to AbstractNDatabaseDao and adds no members of its
 * own.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
  public class EventCanSignInJoinCountInfoDataAccess : AbstractNDatabaseDao<EventCanSignInJoinCountInfo>, IEventCanSignInJoinCountInfoDataAccess
  {
  }
}
