using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    /// <summary>
    /// 消息模板Dao
    /// </summary>
    public class MessageTempleteDataAccess : AbstractSqliteDao<CLSMSTemplate>, IMessageTempleteDataAccess
    {

    }
}
