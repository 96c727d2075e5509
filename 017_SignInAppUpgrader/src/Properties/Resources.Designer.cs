using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace SignIn.AppUpgrader.Properties
{
    /// <summary>
    /// 强类型资源类：图片以 PNG 字节保存在 Resources.resx 中，读取时生成 Bitmap。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SignIn.AppUpgrader.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap GetBitmap(string name)
        {
            var bytes = (byte[])ResourceManager.GetObject(name, Culture);
            return bytes == null ? null : new Bitmap(new MemoryStream(bytes));
        }

        internal static Bitmap Icon_UpgradeSuccess
        {
            get { return GetBitmap("Icon_UpgradeSuccess"); }
        }

        internal static Bitmap bg_btn2
        {
            get { return GetBitmap("bg_btn2"); }
        }

        internal static Bitmap bg_btn2_mouseover
        {
            get { return GetBitmap("bg_btn2_mouseover"); }
        }

        internal static Bitmap btnClose
        {
            get { return GetBitmap("btnClose"); }
        }
    }
}
