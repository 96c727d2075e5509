using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace SignIn.ChestCardDesigner.Properties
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
                    resourceMan = new ResourceManager("SignIn.ChestCardDesigner.Properties.Resources", typeof(Resources).Assembly);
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

        internal static Bitmap Icon_AddField
        {
            get { return GetBitmap("Icon_AddField"); }
        }

        internal static Bitmap Icon_AlignBottom
        {
            get { return GetBitmap("Icon_AlignBottom"); }
        }

        internal static Bitmap Icon_AlignHCenter
        {
            get { return GetBitmap("Icon_AlignHCenter"); }
        }

        internal static Bitmap Icon_AlignLeft
        {
            get { return GetBitmap("Icon_AlignLeft"); }
        }

        internal static Bitmap Icon_AlignRight
        {
            get { return GetBitmap("Icon_AlignRight"); }
        }

        internal static Bitmap Icon_AlignTop
        {
            get { return GetBitmap("Icon_AlignTop"); }
        }

        internal static Bitmap Icon_AlignVCenter
        {
            get { return GetBitmap("Icon_AlignVCenter"); }
        }

        internal static Bitmap Icon_AntiClockwise
        {
            get { return GetBitmap("Icon_AntiClockwise"); }
        }

        internal static Bitmap Icon_ChanageCanvas_Front
        {
            get { return GetBitmap("Icon_ChanageCanvas_Front"); }
        }

        internal static Bitmap Icon_ChanageCanvas_Side
        {
            get { return GetBitmap("Icon_ChanageCanvas_Side"); }
        }

        internal static Bitmap Icon_Clockwise
        {
            get { return GetBitmap("Icon_Clockwise"); }
        }

        internal static Bitmap Icon_DefaultIamge
        {
            get { return GetBitmap("Icon_DefaultIamge"); }
        }

        internal static Bitmap Icon_DeleteImage_gray
        {
            get { return GetBitmap("Icon_DeleteImage_gray"); }
        }

        internal static Bitmap Icon_DeleteImage_green
        {
            get { return GetBitmap("Icon_DeleteImage_green"); }
        }

        internal static Bitmap Icon_HAverage
        {
            get { return GetBitmap("Icon_HAverage"); }
        }

        internal static Bitmap Icon_HAverage_disabled
        {
            get { return GetBitmap("Icon_HAverage_disabled"); }
        }

        internal static Bitmap Icon_HideImage_gray
        {
            get { return GetBitmap("Icon_HideImage_gray"); }
        }

        internal static Bitmap Icon_HideImage_green
        {
            get { return GetBitmap("Icon_HideImage_green"); }
        }

        internal static Bitmap Icon_ShowImage_gray
        {
            get { return GetBitmap("Icon_ShowImage_gray"); }
        }

        internal static Bitmap Icon_ShowImage_green
        {
            get { return GetBitmap("Icon_ShowImage_green"); }
        }

        internal static Bitmap Icon_TextAlignCenter
        {
            get { return GetBitmap("Icon_TextAlignCenter"); }
        }

        internal static Bitmap Icon_TextAlignCenter_selected
        {
            get { return GetBitmap("Icon_TextAlignCenter_selected"); }
        }

        internal static Bitmap Icon_TextAlignLeft
        {
            get { return GetBitmap("Icon_TextAlignLeft"); }
        }

        internal static Bitmap Icon_TextAlignLeft_selected
        {
            get { return GetBitmap("Icon_TextAlignLeft_selected"); }
        }

        internal static Bitmap Icon_TextAlignRight
        {
            get { return GetBitmap("Icon_TextAlignRight"); }
        }

        internal static Bitmap Icon_TextAlignRight_selected
        {
            get { return GetBitmap("Icon_TextAlignRight_selected"); }
        }

        internal static Bitmap Icon_VAverage
        {
            get { return GetBitmap("Icon_VAverage"); }
        }

        internal static Bitmap Icon_VAverage_disabled
        {
            get { return GetBitmap("Icon_VAverage_disabled"); }
        }

        internal static Bitmap Icon_Warnning
        {
            get { return GetBitmap("Icon_Warnning"); }
        }

        internal static Bitmap Icon_btn_save
        {
            get { return GetBitmap("Icon_btn_save"); }
        }

        internal static Bitmap bg_designApplyTo
        {
            get { return GetBitmap("bg_designApplyTo"); }
        }

        internal static Bitmap icon_Add26x26
        {
            get { return GetBitmap("icon_Add26x26"); }
        }

        internal static Bitmap icon_edit1
        {
            get { return GetBitmap("icon_edit1"); }
        }

        internal static Bitmap loading
        {
            get { return GetBitmap("loading"); }
        }

        internal static Bitmap sign_unsignimg
        {
            get { return GetBitmap("sign_unsignimg"); }
        }
    }
}
