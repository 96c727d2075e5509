/*
 * Binds ScanFailedLog entities to AbstractSqliteDao, inheriting all its data access unchanged.
 */
namespace SignIn.DataAccess.Sqlite
{
  using SignIn.DataAccess.Interface;
  using SignIn.Entity;

  public class ScanFailedLogDataAccess : AbstractSqliteDao<ScanFailedLog>, IScanFailedLogDataAccess
  {
  }
}
