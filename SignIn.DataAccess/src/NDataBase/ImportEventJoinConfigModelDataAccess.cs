/*
 * Binds ImportConfig entities to AbstractNDatabaseDao for IImportEventJoinConfigModelDataAccess,
 * adding no members of its own.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity.Import;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
  public class ImportEventJoinConfigModelDataAccess : AbstractNDatabaseDao<ImportConfig>, IImportEventJoinConfigModelDataAccess
  {
  }
}
