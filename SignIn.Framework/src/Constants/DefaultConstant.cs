/*
 * Shared directory names, a path prefix and a redirect URL format.
 */
namespace SignIn.Framework.Constants
{
    public static class DefaultConstant
    {
        /// <summary>
        /// Arguments bind by index, so {3} comes first in the result, and values are inserted
        /// without URL encoding.
        /// </summary>
        public static readonly string ApiServerGotoUrlFormater = "{3}/{0}/Redirect/gotourl?cookie={1}&gotourl={2}";
        public static readonly string UserLogoDir = "CustomeLogs";
        public static readonly string RemoteImageFileHeader = "/Uploads/";

        //网站的基本目录
        public static readonly string WebFileDirectoryName = "WebFiles";

        //自定义提示音文件的目录
        public static readonly string CustomeSoundFileDirectory = "CustomeSounds";
    }
}
