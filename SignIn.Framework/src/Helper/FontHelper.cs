/*
 * Font helpers for the UI: load a font file into a private collection, parse a font description
 * string with a fallback font, list the styles a family supports, and list installed families.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Drawing;
using SignIn.Common;

namespace SignIn.Framework.Helper
{
    public class FontHelper
    {
        /// <summary>
        /// 读取字体文件
        /// </summary>
        /// <param name="fontPath"></param>
        /// <returns></returns>
        public static PrivateFontCollection GetFontCollectionFromFontFile(string fontPath)
        {
            // A missing file returns null instead of throwing, so callers must check the result.
            if (File.Exists(fontPath))
            {
                PrivateFontCollection pc = new PrivateFontCollection();
                pc.AddFontFile(fontPath);

                return pc;
            }
            return null;
        }

        /// <summary>
        /// 根据字体描述获取字体对象
        /// 如：微软雅黑, 13.5pt
        /// </summary>
        /// <param name="fontName"></param>
        /// <returns></returns>
        public static Font GetFontByName(string fontName)
        {
            System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
            Font font = null;
            try
            {
                // The string is parsed in invariant culture, so a description such as "Arial,
                // 13.5pt" reads the same under any UI culture.
                font = (Font)fc.ConvertFromInvariantString(fontName);
                
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            // A parse failure is logged and, like a null result, falls back to a 13-pixel 微软雅黑
            // font, so the method never returns null.
            return font??new Font("微软雅黑",13f,GraphicsUnit.Pixel);
        }

        public static List<FontStyle> GetSupportStyles(string fontName)
        {
            // Creating a FontFamily from a name that is not installed throws ArgumentException,
            // which this overload does not catch.
            return GetSupportStyles(new FontFamily(fontName));
        }

        /// <summary>
        /// 获取字体家族支持的样式
        /// </summary>
        /// <param name="ff"></param>
        /// <returns></returns>
        public static List<FontStyle> GetSupportStyles(FontFamily ff)
        {
            // Styles are added in a fixed order, Bold, Italic, Regular, Strikeout, Underline, and
            // only those the family reports as available.
            List<FontStyle> styles = new List<FontStyle>();
            if (ff.IsStyleAvailable(FontStyle.Bold))
            {
                styles.Add(FontStyle.Bold);
            }
            if(ff.IsStyleAvailable(FontStyle.Italic))
            {
                styles.Add(FontStyle.Italic);
            }
            if (ff.IsStyleAvailable(FontStyle.Regular))
            {
                styles.Add(FontStyle.Regular);
            }
            if(ff.IsStyleAvailable(FontStyle.Strikeout))
            {
                styles.Add(FontStyle.Strikeout);
            }
            if (ff.IsStyleAvailable(FontStyle.Underline))
            {
                styles.Add(FontStyle.Underline);
            }
            return styles;
        }

        /// <summary>
        /// 获取系统已经安装的字体家族列表
        /// </summary>
        /// <returns></returns>
        public static FontFamily[] GetSystemFontFamilies()
        {
            InstalledFontCollection ifc = new InstalledFontCollection();
            return ifc.Families;
        }
    }
}
