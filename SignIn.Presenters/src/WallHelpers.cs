using SignIn.Framework.OAuth;

namespace SignIn.Presenters
{
    /// <summary>
    /// Wall ("墙") helper types used by MainHelper.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// 摇一摇获取名单的结果（LibListReturn.Hit）
        /// </summary>
        public enum 摇一摇获取名单Type
        {
            未知 = 0,
            摇一摇结束 = 1,
            系统繁忙稍后再试 = 2,
        }
    }

    /// <summary>
    /// What a MessageDataEventArg (What) from MainHelper asks for.
    /// </summary>
    public enum MessageActionType
    {
        /// <summary>
        /// 添加需要同步（下载）的文件，Data 为 SynFile
        /// </summary>
        AddSynFile = 1,
    }

    /// <summary>
    /// The big-screen browser of the wall: opens the wall's local web page full screen.
    /// </summary>
    public class RunChrome
    {
        public static readonly RunChrome Parent = new RunChrome();

        /// <summary>
        /// Opens the page in the system's browser.
        /// </summary>
        public void OpenFullPage(string url)
        {
            HttpHelper.OpenUrl(url);
        }

        /// <summary>
        /// The admin page is this program's own window, which reads the wall data on its own; there
        /// is no separate page to reload.
        /// </summary>
        public void ReloadAdminPage()
        {
        }
    }
}
