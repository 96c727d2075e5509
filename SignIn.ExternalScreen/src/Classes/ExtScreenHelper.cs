/*
 * Writes a bitmap embedded in the project resources to a file, looking the resource up by the
 * given name without its extension.
 */
using System.Drawing;
using IO = System.IO;

namespace SignIn.ExternalScreen.Classes
{
    public static class ExtScreenHelper
    {
        /// <summary>
        /// 释放程序资源图片到文件
        /// </summary>
        public static void ReleaseSystemResouce(string name, string fullPath)
        {
            string key = IO.Path.GetFileNameWithoutExtension(name);
            // If the resource is missing or is not a Bitmap, the lookup gives null and no file is
            // written.
            using (Bitmap srcImage = Properties.Resources.ResourceManager.GetObject(key) as Bitmap)
            {
                if (srcImage != null)
                    srcImage.Save(fullPath);
            }
        }
    }
}
