/*
 * Binds ScanFailedLog entities to AbstractNDatabaseDao and adds no members of its own.
 */
namespace SignIn.DataAccess.NDatabase
{
  using System.Data.Common;

  using SignIn.DataAccess.Interface;
  using SignIn.Entity;

  public class ScanFailedLogDataAccess : AbstractNDatabaseDao<ScanFailedLog>, IScanFailedLogDataAccess
  {
  }
}
