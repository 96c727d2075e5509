/*
 * Declares a class with only an empty public constructor, holding no state.
 */
using SignIn.Entity;
using SignIn.Framework.EventArgs;

namespace SignIn.Framework
{
    /// <summary>
    /// 会议表情下载图片管理器
    /// </summary>
    public class EventDownloadImageManager
    {
        public EventDownloadImageManager() { }
    }
}
