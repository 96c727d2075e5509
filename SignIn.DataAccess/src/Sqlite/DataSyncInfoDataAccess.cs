using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    /// <summary>
    /// 数据同步 Dao
    /// </summary>
    public class DataSyncInfoDataAccess : AbstractSqliteDao<DataSyncInfo>, IDataSyncInfoDataAccess
    {

    }
}
