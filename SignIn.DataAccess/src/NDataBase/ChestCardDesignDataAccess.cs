/*
 * Binds ChestCardDesign entities to AbstractNDatabaseDao, inheriting all its data access
 * unchanged.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.ChestCardDesign;

namespace SignIn.DataAccess.NDatabase
{
  public class ChestCardDesignDataAccess : AbstractNDatabaseDao<ChestCardDesign>, IChestCardDesignDataAccess
  {
  }
}
