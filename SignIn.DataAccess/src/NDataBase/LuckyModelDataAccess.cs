using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    //数据库相关操作类
    public class LuckyModelDataAccess : NAbstractDatabaseDao<CLLuckyModel>, ILuckyModelDataAccess
    {

    }
}
