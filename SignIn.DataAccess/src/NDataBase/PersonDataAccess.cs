using SignIn.DataAccess.Interface;
using SignIn.DataAccess.Sqlite;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    //数据库相关操作类
    public class PersonDataAccess : AbstractSqliteDao<CLPerson>, IPersonDataAccess
    {

    }
}
