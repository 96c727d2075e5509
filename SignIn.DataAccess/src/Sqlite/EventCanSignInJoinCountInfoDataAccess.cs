/*
 * Binds EventCanSignInJoinCountInfo entities to AbstractSqliteDao and adds no members of its own.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
  public class EventCanSignInJoinCountInfoDataAccess : AbstractSqliteDao<EventCanSignInJoinCountInfo>, IEventCanSignInJoinCountInfoDataAccess
  {
  }
}
