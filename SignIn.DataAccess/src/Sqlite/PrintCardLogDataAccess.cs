/*
 * Binds PrintCardLog entities to AbstractSqliteDao, inheriting all its data access unchanged.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
  public class PrintCardLogDataAccess : AbstractSqliteDao<PrintCardLog>, IPrintCardLogDataAccess
  {
  }
}
