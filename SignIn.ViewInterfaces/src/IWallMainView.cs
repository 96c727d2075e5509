
namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 墙主界面
    /// </summary>
    public interface IWallMainView : IViewBase
    {
    }
}
