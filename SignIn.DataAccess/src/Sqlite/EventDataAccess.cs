using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    /// <summary>
    /// 活动数据库访问类
    /// </summary>
    public class EventDataAccess : AbstractSqliteDao<CLEvent>, IEventDataAccess
    {
    }
}
