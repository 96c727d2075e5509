/*
 * Stores CLEvent entities through inherited AbstractNDatabaseDao operations behind
 * IEventDataAccess, adding nothing.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;
namespace SignIn.DataAccess.NDatabase
{
    public class EventDataAccess : AbstractNDatabaseDao<CLEvent>, IEventDataAccess, IDataAccess<CLEvent>, IDataAccess
    {
    }
}
