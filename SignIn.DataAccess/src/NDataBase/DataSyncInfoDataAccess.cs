/*
 * Handles DataSyncInfo persistence entirely through inherited AbstractNDatabaseDao operations,
 * adding no members of its own.
 */
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;
namespace SignIn.DataAccess.NDatabase
{
    public class DataSyncInfoDataAccess : AbstractNDatabaseDao<DataSyncInfo>, IDataSyncInfoDataAccess, IDataAccess<DataSyncInfo>, IDataAccess
    {
    }
}
