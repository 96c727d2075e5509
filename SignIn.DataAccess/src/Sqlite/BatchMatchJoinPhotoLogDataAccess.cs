using SignIn.DataAccess.Interface;
using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    /// <summary>
    /// 批量匹配照片照片访问类
    /// </summary>
    public class BatchMatchJoinPhotoLogDataAccess : AbstractSqliteDao<BatchMatchJoinPhotoLog>, IBatchMatchJoinPhotoLogDataAccess
    {

    }
}
