/*
 * Binds ImportJoinLog entities to AbstractNDatabaseDao and adds no members of its own.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity.Import;

namespace SignIn.DataAccess.NDatabase
{
  public class ImportJoinLogDataAccess : AbstractNDatabaseDao<ImportJoinLog>, IImportJoinLogDataAccess
  {
  }
}
