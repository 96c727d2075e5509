/*
 * Maps an operator's logo URL to a local file path under the application base directory, creating
 * the logo folder on demand. The file name is the MD5 of the user id joined with the URL, plus the
 * URL's extension. A null user or empty URL gives "".
 */
using System.IO;
using SignIn.Entity;
using SignIn.Framework.Constants;
using SignIn.Common;

namespace SignIn.Framework.Extensions
{
    /// <summary>
    /// 操作员扩展
    /// </summary>
    public static class UserExt
    {
        /// <summary>
        /// 获取操作员LogoUrl的本地路径
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static string GetUserLogoPath(this CLUser user)
        {
            if (user == null || string.IsNullOrEmpty(user.LogoUrl))
                return "";

            string dir = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, DefaultConstant.UserLogoDir);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // Hashing the user id together with the URL gives each user a separate file even when
            // two share a logo URL. Only the path is built; the file may not exist yet.
            return System.IO.Path.Combine(dir,
                Security.GetMd5(user.UserId + user.LogoUrl) + Path.GetExtension(user.LogoUrl));
        }
    }
}
