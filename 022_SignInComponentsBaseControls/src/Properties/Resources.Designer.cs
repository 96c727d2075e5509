using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace SignIn.Components.BaseControls.Properties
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
                    resourceMan = new ResourceManager("SignIn.Components.BaseControls.Properties.Resources", typeof(Resources).Assembly);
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

        internal static Bitmap Icon_EditSytle_White
        {
            get { return GetBitmap("Icon_EditSytle_White"); }
        }

        internal static Bitmap Icon_EditSytle_Red
        {
            get { return GetBitmap("Icon_EditSytle_Red"); }
        }

        internal static Bitmap Icon_DeleteStyle_White
        {
            get { return GetBitmap("Icon_DeleteStyle_White"); }
        }

        internal static Bitmap Icon_DeleteStyle_Red
        {
            get { return GetBitmap("Icon_DeleteStyle_Red"); }
        }

        internal static Bitmap Icon_Download_white
        {
            get { return GetBitmap("Icon_Download_white"); }
        }

        internal static Bitmap Icon_Download_red
        {
            get { return GetBitmap("Icon_Download_red"); }
        }
    }
}
