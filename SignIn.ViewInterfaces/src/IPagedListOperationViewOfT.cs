using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 视图接口：分页显示实体对象列表（分页成员见 IPagedListOperationView，列表与查询条件见 IEntityListOperationView）
    /// </summary>
    /// <typeparam name="T">实体对象</typeparam>
    public interface IPagedListOperationView<T> : IPagedListOperationView, IEntityListOperationView<T>
        where T : EntityObjectBase, new()
    {
    }
}
