/*
 * Gives ISpotDataAccess a SQLite store for CLSpot, adding no members beyond AbstractSqliteDao.
 */
namespace SignIn.DataAccess.Sqlite
{
    using SignIn.DataAccess.Interface;
    using SignIn.Entity;
    public class SpotDataAccess : AbstractSqliteDao<CLSpot>, ISpotDataAccess
    {
    }
}
