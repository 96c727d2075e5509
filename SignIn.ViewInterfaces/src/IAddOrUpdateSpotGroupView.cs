using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 添加/更新通道（签到点分组）
    /// </summary>
    public interface IAddOrUpdateSpotGroupView : IAddOrUpdateView<CLSpotGroup>
    {
    }
}
