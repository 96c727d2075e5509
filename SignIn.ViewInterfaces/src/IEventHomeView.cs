/*
 * Event home page browsing a CLEvent, able to warn how many joins lack a photo.
 */
using SignIn.Entity;

namespace SignIn.ViewInterfaces
{
    /// <summary>
    /// 会议首页
    /// </summary>
    public interface IEventHomeView : IBrowseView<CLEvent>
    {
        void ShowNotHavePhotoJoinCountWarn(long count);
    }
}
