using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 名单列表(简洁视图)
    /// </summary>
    public interface ISimpleJoinListView : IPagedListOperationView<CLEventUserJoin>
    {
    }
}
