/*
 * Binds ChestCardDesign entities to AbstractSqliteDao, inheriting all its data access unchanged.
 */
using SignIn.DataAccess.Interface;
using SignIn.Entity.ChestCardDesign;

namespace SignIn.DataAccess.Sqlite
{
  public class ChestCardDesignDataAccess : AbstractSqliteDao<ChestCardDesign>, IChestCardDesignDataAccess
  {
  }
}
