using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace ExpApp.Properties
{
    /// <summary>
    /// 强类型资源类：图片以 PNG 字节保存在 Resources.resx 中（现为空白占位图），读取时生成 Bitmap。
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
                    resourceMan = new ResourceManager("ExpApp.Properties.Resources", typeof(Resources).Assembly);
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

        internal static Bitmap DefaultTx
        {
            get { return GetBitmap("DefaultTx"); }
        }

        internal static Bitmap _001
        {
            get { return GetBitmap("_001"); }
        }

        internal static Bitmap btn2NumBg1
        {
            get { return GetBitmap("btn2NumBg1"); }
        }

        internal static Bitmap btn2NumBg2
        {
            get { return GetBitmap("btn2NumBg2"); }
        }

        internal static Bitmap btn2NumBg3
        {
            get { return GetBitmap("btn2NumBg3"); }
        }

        internal static Bitmap btnCloseBg1
        {
            get { return GetBitmap("btnCloseBg1"); }
        }

        internal static Bitmap btnCloseBg2
        {
            get { return GetBitmap("btnCloseBg2"); }
        }

        internal static Bitmap btnCloseBg3
        {
            get { return GetBitmap("btnCloseBg3"); }
        }

        internal static Bitmap btnEnterBg1
        {
            get { return GetBitmap("btnEnterBg1"); }
        }

        internal static Bitmap btnEnterBg2
        {
            get { return GetBitmap("btnEnterBg2"); }
        }

        internal static Bitmap btnEnterBg3
        {
            get { return GetBitmap("btnEnterBg3"); }
        }

        internal static Bitmap btnLeftShrink1
        {
            get { return GetBitmap("btnLeftShrink1"); }
        }

        internal static Bitmap btnLeftShrink2
        {
            get { return GetBitmap("btnLeftShrink2"); }
        }

        internal static Bitmap btnNumBg1
        {
            get { return GetBitmap("btnNumBg1"); }
        }

        internal static Bitmap btnNumBg1_over
        {
            get { return GetBitmap("btnNumBg1_over"); }
        }

        internal static Bitmap btnNumBg2
        {
            get { return GetBitmap("btnNumBg2"); }
        }

        internal static Bitmap btnNumBg2_over
        {
            get { return GetBitmap("btnNumBg2_over"); }
        }

        internal static Bitmap btnNumBg3
        {
            get { return GetBitmap("btnNumBg3"); }
        }

        internal static Bitmap btnNumBg3_over
        {
            get { return GetBitmap("btnNumBg3_over"); }
        }

        internal static Bitmap btnSignInSetting
        {
            get { return GetBitmap("btnSignInSetting"); }
        }

        internal static Bitmap btnTopShrink
        {
            get { return GetBitmap("btnTopShrink"); }
        }

        internal static Bitmap btnTopShrinkIcon1
        {
            get { return GetBitmap("btnTopShrinkIcon1"); }
        }

        internal static Bitmap btnTopShrinkIcon2
        {
            get { return GetBitmap("btnTopShrinkIcon2"); }
        }

        internal static Bitmap cantuse
        {
            get { return GetBitmap("cantuse"); }
        }

        internal static Bitmap keyboardBg1
        {
            get { return GetBitmap("keyboardBg1"); }
        }

        internal static Bitmap keyboardBg2
        {
            get { return GetBitmap("keyboardBg2"); }
        }

        internal static Bitmap keyboardBg3
        {
            get { return GetBitmap("keyboardBg3"); }
        }

        internal static Bitmap qdNote
        {
            get { return GetBitmap("qdNote"); }
        }

        internal static Bitmap qdPrint
        {
            get { return GetBitmap("qdPrint"); }
        }

        internal static Bitmap qdRtn
        {
            get { return GetBitmap("qdRtn"); }
        }

        internal static Bitmap qdSd
        {
            get { return GetBitmap("qdSd"); }
        }

        internal static Bitmap qdSm
        {
            get { return GetBitmap("qdSm"); }
        }

        internal static Bitmap showWait1
        {
            get { return GetBitmap("showWait1"); }
        }

        internal static Bitmap textBg
        {
            get { return GetBitmap("textBg"); }
        }

        internal static Bitmap textBt
        {
            get { return GetBitmap("textBt"); }
        }

        internal static Bitmap tl_Bg
        {
            get { return GetBitmap("tl_Bg"); }
        }

        internal static Bitmap tl_Txt
        {
            get { return GetBitmap("tl_Txt"); }
        }

        internal static Bitmap tt_bc
        {
            get { return GetBitmap("tt_bc"); }
        }

        internal static Bitmap tt_gb
        {
            get { return GetBitmap("tt_gb"); }
        }

        internal static Bitmap tt_hyNo
        {
            get { return GetBitmap("tt_hyNo"); }
        }

        internal static Bitmap tt_hyYes
        {
            get { return GetBitmap("tt_hyYes"); }
        }

        internal static Bitmap tt_qdNo
        {
            get { return GetBitmap("tt_qdNo"); }
        }

        internal static Bitmap tt_qdYes
        {
            get { return GetBitmap("tt_qdYes"); }
        }

        internal static Bitmap tt_tb
        {
            get { return GetBitmap("tt_tb"); }
        }

        internal static Bitmap tt_yl
        {
            get { return GetBitmap("tt_yl"); }
        }

        internal static Bitmap 关闭01
        {
            get { return GetBitmap("关闭01"); }
        }

        internal static Bitmap 关闭02
        {
            get { return GetBitmap("关闭02"); }
        }
    }
}
