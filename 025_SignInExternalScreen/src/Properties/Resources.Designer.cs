using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace SignIn.ExternalScreen.Properties
{
    /// <summary>
    /// 强类型资源类：图片以 PNG 字节保存在 Resources.resx 中（空白占位图），读取时生成 Bitmap。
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
                    resourceMan = new BitmapResourceManager("SignIn.ExternalScreen.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap bg
        {
            get { return (Bitmap)ResourceManager.GetObject("bg", Culture); }
        }

        internal static Bitmap btn
        {
            get { return (Bitmap)ResourceManager.GetObject("btn", Culture); }
        }

        internal static Bitmap btn_over
        {
            get { return (Bitmap)ResourceManager.GetObject("btn_over", Culture); }
        }

        internal static Bitmap aaa_03
        {
            get { return (Bitmap)ResourceManager.GetObject("aaa_03", Culture); }
        }

        internal static Bitmap btnBg
        {
            get { return (Bitmap)ResourceManager.GetObject("btnBg", Culture); }
        }

        internal static Bitmap defaultCardBg
        {
            get { return (Bitmap)ResourceManager.GetObject("defaultCardBg", Culture); }
        }

        /// <summary>
        /// Hands out the image entries (kept as bytes) as Bitmaps, also to callers that look them up by name.
        /// </summary>
        private class BitmapResourceManager : ResourceManager
        {
            public BitmapResourceManager(string baseName, System.Reflection.Assembly assembly) : base(baseName, assembly)
            {
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                var value = base.GetObject(name, culture);
                var bytes = value as byte[];
                return bytes == null ? value : new Bitmap(new MemoryStream(bytes));
            }
        }
    }
}
