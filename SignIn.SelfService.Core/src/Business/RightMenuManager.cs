/*
 * Opens native WinForms font, alignment and color dialogs over a Cef browser control and returns
 * the result as a string. Each public method parses CSS-style input into WinForms values, shows a
 * modal dialog parented to the browser control, and formats the result as JSON or an rgb() string.
 * The owner control from the constructor is the only shared state. On cancel, each method still
 * returns a value built from its input.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SignIn.Cef;
using SignIn.Framework.Helper;
using SignIn.SelfService.Core.Components;

namespace SignIn.SelfService.Core.Business
{
    /// <summary>
    /// 右键菜单管理类
    /// </summary>
    public class RightMenuManager
    {
        /// <summary>
        /// Parent window for every modal dialog shown by this class.
        /// </summary>
        private readonly UcCefBrowser _ownerCefWebScreen;

        //构造方法
        public RightMenuManager(UcCefBrowser ownerCefWebScreen)
        {
            _ownerCefWebScreen = ownerCefWebScreen;
        }


        /// <summary>
        /// 设置字体样式
        /// </summary>
        /// <param name="fontFamily">字体名称</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="fontWeight">字体样式</param>
        /// <param name="fontStyle">字体倾斜</param>
        public string SetFontStyle(string fontFamily, string fontSize, string fontWeight, string fontStyle)
        {
            FontDialog win32FontDialog = new FontDialog();
            // Normalizes the CSS-style input so the dialog opens on the current font.
            Font oldFont = GetFont(fontFamily, fontSize, fontWeight, fontStyle);

            win32FontDialog.Font = oldFont;
            // Modal: this call blocks until the user closes the dialog.
            DialogResult dialogReturn = win32FontDialog.ShowDialog(_ownerCefWebScreen);
            if (dialogReturn == DialogResult.OK)//设置好了
            {
                // On cancel the parsed input font is kept, so the caller still gets normalized
                // JSON (for example a px size comes back in points).
                oldFont = win32FontDialog.Font;
            }
            //返回
            return GetFontJson(oldFont);
        }

        /// <summary>
        /// 获取字体
        /// </summary>
        /// <param name="fontFamily">字体名称</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="fontWeight">字体样式</param>
        /// <param name="fontStyle">字体倾斜</param>
        private Font GetFont(string fontFamily, string fontSize, string fontWeight, string fontStyle)
        {
            //字体名称
            if (fontFamily.Contains(","))
            {
                // Keeps only the first family of a CSS font list and strips quotes, e.g. "'Foo',
                // serif" becomes Foo. fontFamily and fontSize must be non-null.
                fontFamily = fontFamily.Substring(0, fontFamily.IndexOf(",", StringComparison.InvariantCultureIgnoreCase)).Replace("\"", "").Replace("'", "");
            }
            //获取字体
            string fontName = FontHelper.GetFontByName(fontFamily).FontFamily.Name;
            //字体大小
            float newEmSize = 0;
            // Pixels are the default unit, and only a valid "pt" size switches to points. The px
            // branch is tested first. A size that is missing, non-numeric, non-positive or in
            // another unit such as "1.5em" leaves newEmSize at 0, which falls back to 16 pixels
            // below.
            GraphicsUnit fontUnit = GraphicsUnit.Pixel;
            if (fontSize.Contains("px"))
            {
                int pxIndex = fontSize.IndexOf("px", StringComparison.InvariantCultureIgnoreCase);
                float tmpSize;
                if (pxIndex > 0 && float.TryParse(fontSize.Substring(0, pxIndex), out tmpSize) && tmpSize > 0)
                {
                    newEmSize = tmpSize;
                }
            }
            else if (fontSize.Contains("pt"))
            {
                int ptIndex = fontSize.IndexOf("pt", StringComparison.InvariantCultureIgnoreCase);
                float tmpSize;
                if (ptIndex > 0 && float.TryParse(fontSize.Substring(0, ptIndex), out tmpSize) && tmpSize > 0)
                {
                    newEmSize = tmpSize;
                    fontUnit = GraphicsUnit.Point;
                }
            }
            //字体样式
            FontStyle newFontStyle = FontStyle.Regular;
            int fontWeightInt;
            // string.Format turns a null weight into an empty string. "bold" or any numeric weight
            // above 400 sets bold, so "600" is bold and "400" stays regular.
            if (string.Format("{0}", fontWeight).ToLower() == "bold" || (int.TryParse(fontWeight, out fontWeightInt) && fontWeightInt > 400))
            {
                newFontStyle = newFontStyle | FontStyle.Bold;
            }
            //字体倾斜
            if (!string.IsNullOrEmpty(fontStyle) && fontStyle.Contains("italic"))
            {
                // Only a value containing "italic" sets italic; "oblique" stays upright.
                newFontStyle = newFontStyle | FontStyle.Italic;
            }
            //返回
            return new Font(fontName, newEmSize > 0 ? newEmSize : 16, newFontStyle, fontUnit);
        }

        /// <summary>
        /// 获取字体json
        /// </summary>
        /// <param name="font">字体</param>
        private string GetFontJson(Font font)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            sb.Append($"\"FontFamily\":\"{font.FontFamily.Name}\",");
            // Size is always reported in points, whatever the input unit; 16 pixels at 96 DPI
            // becomes 12pt.
            sb.Append($"\"FontSize\":\"{font.SizeInPoints}pt\",");
            // Weight is collapsed to 700 or 400.
            sb.Append($"\"FontWeight\":\"{(font.Bold ? 700 : 400)}\",");
            sb.Append($"\"FontStyle\":\"{(font.Italic ? "italic" : "normal")}\"");
            sb.Append("}");

            return sb.ToString();
        }


        /// <summary>
        /// 设置对齐方式
        /// </summary>
        /// <param name="displayName">菜单显示名称</param>
        /// <param name="customTxt">自定义内容。如果为空则使用displayName</param>
        /// <param name="align">对齐方式</param>
        public string SetContentStyle(string displayName,string customTxt,string align)
        {
            // Custom text takes precedence over the display name, and null becomes empty before
            // trimming.
            string content = string.IsNullOrEmpty(customTxt) ? displayName : customTxt;
            content = string.IsNullOrEmpty(content) ? "" : content.Trim();
            // An invalid align value opens the dialog at MiddleCenter.
            ContentAlignment oldAlign = GetContentAlignment(align);

            FrmContentStyle frm = new FrmContentStyle(content, oldAlign);
            if (frm.ShowDialog(_ownerCefWebScreen) == DialogResult.OK)
            {
                // Returns the numeric enum value and its name, e.g. MiddleCenter gives "32" and
                // "MiddleCenter".
                return "{\"Align\":\"" + (int)frm.Alignment + "\",\"AlignName\":\"" + frm.Alignment + "\",\"CustomText\":\"" + EscapeJson(frm.Content) + "\"}";
            }
            //返回
            return "{\"Align\":\"" + align + "\",\"AlignName\":\"" + align + "\",\"CustomText\":\"" + EscapeJson(content) + "\"}";
        }

        /// <summary>
        /// 转义json字符串内容
        /// </summary>
        /// <param name="text">文本</param>
        private static string EscapeJson(string text)
        {
            StringBuilder sb = new StringBuilder();
            // A null input yields an empty string.
            foreach (char c in text ?? "")
            {
                if (c == '"' || c == '\\')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取文本对齐方式
        /// </summary>
        /// <param name="align">对齐方式</param>
        private ContentAlignment GetContentAlignment(string align)
        {
            //对齐方式
            int alignInt;
            // Values must be defined members, so "3" (not a single ContentAlignment value) falls
            // back to MiddleCenter.
            if (int.TryParse(align, out alignInt) && Enum.IsDefined(typeof(ContentAlignment), alignInt))
            {
                return (ContentAlignment)alignInt;
            }
            //返回
            return ContentAlignment.MiddleCenter;
        }


        /// <summary>
        /// 设置字体颜色
        /// </summary>
        /// <param name="oldColor">旧字体颜色，比如：#ff0000,#0f0,rgb(0,255,0),rgba(0,255,0,0.5)</param>
        public string SetForeColor(string oldColor)
        {
            oldColor = string.IsNullOrEmpty(oldColor) ? "" : oldColor;
            // Strips rgb/rgba and the parentheses, then splits on commas; hex (#ff0000, #0f0) is read
            // into its r,g,b parts. Input without three integer parts skips the dialog.
            string[] newOldColors = oldColor.ToUpper().Replace("RGBA", "").Replace("RGB", "").Replace("(", "").Replace(")", "").
                Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (oldColor.StartsWith("#"))
            {
                // Hex input replaces the split result with its channel values, e.g. "#0f0" becomes
                // 0, 255, 0.
                Color hexColor = ColorTranslator.FromHtml(oldColor);
                newOldColors = new string[] { hexColor.R.ToString(), hexColor.G.ToString(), hexColor.B.ToString() };
            }
            int oldR, oldG, oldB;
            if (newOldColors.Length >= 3 &&
                int.TryParse(newOldColors[0], out oldR) &&
                int.TryParse(newOldColors[1], out oldG) &&
                int.TryParse(newOldColors[2], out oldB) &&
                oldR >= 0 && oldR <= 255 &&
                oldG >= 0 && oldG <= 255 &&
                oldB >= 0 && oldB <= 255)
            {
                Color newColor = Color.FromArgb(oldR, oldG, oldB);
                //透明度
                int oldA;
                // Alpha is accepted only as an integer from 0 to 100. "rgba(0,255,0,0.5)" fails
                // TryParse and stays opaque, while a 4th part of 50 gives alpha 50 of 255.
                if (newOldColors.Length > 3 && int.TryParse(newOldColors[3], out oldA) && oldA >= 0 && oldA <= 100)
                {
                    newColor = Color.FromArgb(oldA, oldR, oldG, oldB);
                }
                //打开颜色面板
                ColorDialog colorDialog = new ColorDialog
                {
                    FullOpen = true,
                    Color = newColor
                };

                //获取修改后的颜色
                if (colorDialog.ShowDialog(_ownerCefWebScreen) == DialogResult.OK)
                {
                    Color curColor = colorDialog.Color;
                    // The result always omits alpha, even for rgba input.
                    return $"rgb({curColor.R},{curColor.G},{curColor.B})";
                }
            }
            //返回
            return oldColor;
        }
    }
}
