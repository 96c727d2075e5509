/*
 * Binds JoinOfflinePayLog entities to AbstractSqliteDao and adds no members of its own.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
  public class JoinOfflinePayLogDataAccess : AbstractSqliteDao<JoinOfflinePayLog>, IJoinOfflinePayLogDataAccess
  {
  }
}
