/*
 * Exposes AppConfig storage through IAppConfigDataAccess, inheriting every operation from
 * AbstractNDatabaseDao unchanged.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;
namespace SignIn.DataAccess.NDatabase
{
    public class AppConfigDataAccess : AbstractNDatabaseDao<AppConfig>, IAppConfigDataAccess, IDataAccess<AppConfig>, IDataAccess
    {
    }
}
