using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 选择墙
    /// </summary>
    public interface ISelectWallView : IPagedListOperationView<CLWall>
    {
    }
}
