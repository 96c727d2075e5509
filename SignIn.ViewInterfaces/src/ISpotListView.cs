using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 签到点列表
    /// </summary>
    public interface ISpotListView : IPagedListOperationView<CLSpot>
    {
    }
}
