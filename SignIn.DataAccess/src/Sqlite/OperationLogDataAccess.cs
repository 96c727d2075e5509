/*
 * Binds OperationLog entities to AbstractSqliteDao and adds no members of its own.
 */
namespace SignIn.DataAccess.Sqlite
{
  using System.Data.Common;

  using SignIn.DataAccess.Interface;
  using SignIn.Entity;

  public class OperationLogDataAccess : AbstractSqliteDao<OperationLog>, IOperationLogDataAccess
  {
  }
}
