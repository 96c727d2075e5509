using SignIn.Entity;

namespace SignIn.DataAccess.Sqlite
{
    /// <summary>
    /// 默认数据访问类
    /// </summary>
    public class DefaultDataAccess<TEntity>: AbstractSqliteDao<TEntity> where TEntity : EntityObjectBase, new()
    {
    }
}
