/*
 * Data access for CLSpot; all behaviour comes from AbstractNDatabaseDao, behind ISpotDataAccess.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    public class SpotDataAccess : AbstractNDatabaseDao<CLSpot>, ISpotDataAccess
    {
        
    }
}
