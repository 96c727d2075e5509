/*
 * Binds CLSpotGroup entities to AbstractNDatabaseDao, inheriting all its data access unchanged.
 */
using System.Data.Common;

using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
  public class SpotGroupDataAccess : AbstractNDatabaseDao<CLSpotGroup>, ISpotGroupDataAccess
  {
  }
}
