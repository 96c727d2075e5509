using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 浏览用户信息
    /// </summary>
    public interface IBrowserUserView : IBrowseView<CLUser>
    {
    }
}
