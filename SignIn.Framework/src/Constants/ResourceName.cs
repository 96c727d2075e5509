/*
 * Names the temporary screenshot folder as a compile-time constant.
 */
namespace SignIn.Framework.Constants
{
    public class ResourceName
    {
        /// <summary>
        /// 截图临时文件夹名称
        /// </summary>
        public const string ScreenShotDirName = "ScreenShot";
    }
}
