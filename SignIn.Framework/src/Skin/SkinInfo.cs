/*
 * Holds the default fonts and colours of a skin, and the interface through which interface
 * elements receive one. Some defaults come from the built-in constants; the bold font is derived
 * from the default font.
 */
using System.Drawing;

namespace SignIn.Skin
{
    /// <summary>
    /// 界面皮肤：默认字体与颜色
    /// </summary>
    public class SkinInfo
    {
        public Font DefaultFont { get; set; } = Framework.Builtin.DefaultValueConstants.DefaultFont;
        /// <summary>
        /// Built once when the SkinInfo is created, so assigning DefaultFont later does not change
        /// the bold font.
        /// </summary>
        public Font DefaultBoldFont { get; set; } = new Font(Framework.Builtin.DefaultValueConstants.DefaultFont, FontStyle.Bold);
        public Color DefaultForeColor { get; set; } = Framework.Builtin.DefaultValueConstants.DefaultForeColor;
        public Color DefaultLinkForeColor { get; set; } = Color.FromArgb(0, 122, 204);
        public Color DefaultSplitLineColor { get; set; } = Color.FromArgb(221, 221, 221);
        public Color DefaultWarnForeColor { get; set; } = Color.FromArgb(230, 126, 34);
        public Color DefaultDisableForeColor { get; set; } = Color.Gray;
        public Color DefaultSuccessedForeColor { get; set; } = Color.FromArgb(39, 174, 96);
    }

    /// <summary>
    /// 可应用皮肤的界面元素
    /// </summary>
    public interface ISkinManager
    {
        void ApplySkin(SkinInfo skin);
    }
}
