/*
 * Builds inline CSS declaration strings for rendered template pages from ScreenView and
 * ScreenViewPart settings. The body, div and image methods combine the smaller helpers. Each
 * helper yields "property:value;" fragments and leaves a property out when its input is empty,
 * zero or not positive, so the pieces join into one style attribute value. A null view or part
 * produces an empty string.
 */
using System;
using System.Text;

using SignIn.Framework.Extensions;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.SelfService.Core.Templates
{
    public static class CssStyleGenerator
    {
        /// <summary>
        /// get css style for template body
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public static string GetBodyStyleCss(ScreenView body)
        {
            StringBuilder style = new StringBuilder();
            if (body != null)
            {
                // A width of zero or less falls back to 1920, while the height is used as given.
                var width = body.Width > 0 ? body.Width : 1920;
                style.Append(GetSizeStyleCss(width, body.Height));

                style.Append(GetBackgroundStyleCss(body.BackgroundImage, body.BackgroundColor));
                // When the design width differs from the working area, the whole body is zoomed to
                // fit; e.g. a 1920-wide template on a 1440-wide area gives zoom:0.75. Invariant
                // culture keeps the decimal point a dot on systems whose culture uses a comma.
                if(width != App.WorkingScreen.WorkingArea.Width)
                {
                    double scaleRate = (double)App.WorkingScreen.WorkingArea.Width / width;
                    style.Append($"zoom:{scaleRate.ToString(System.Globalization.CultureInfo.InvariantCulture)};");
                }
            }
            return style.ToString();
        }

        public static string GetDivStyleCss(ScreenViewPart part)
        {
            StringBuilder style = new StringBuilder();
            if (part != null)
            {
                // Position and size are truncated to whole pixels by the int casts, e.g. 12.9
                // becomes 12.
                style.Append(GetLocationStyleCss((int)part.LocationX, (int)part.LocationY));
                style.Append(GetSizeStyleCss((int)part.Width, (int)part.Height));
                style.Append(GetBackgroundStyleCss("", part.BackgroundColor));
                style.Append(GetFontStyleCss(part.FontName, part.FontSize, part.FontColor, part.FontStyle));
                style.Append(GetTextAlign(part.Textalign, part.Verticalalign));
                // Visible parts are rendered as display:table rather than block; hidden ones get
                // display:none.
                style.Append($"display:{(part.IsHide ? "none" : "table")};");
                style.Append(GetZindex(part.ZIndex));
            }
            return style.ToString();
        }

        public static string GetImageStyleCss(ScreenViewPart part)
        {
            StringBuilder style = new StringBuilder();
            if (part != null)
            {
                style.Append(GetLocationStyleCss((int)part.LocationX, (int)part.LocationY));
                style.Append(GetSizeStyleCss((int)part.Width, (int)part.Height));
                // Image parts get only position, size, visibility and stacking; background, font
                // and alignment settings are not emitted.
                style.Append($"display:{(part.IsHide ? "none" : "block")};");
                style.Append(GetZindex(part.ZIndex));
            }
            return style.ToString();
        }

        public static string GetBackgroundStyleCss(string backgroundImage = "", string backgroundColor = "")
        {
            StringBuilder style = new StringBuilder();
            if (!string.IsNullOrEmpty(backgroundImage))
            {
                // The image value is placed inside url() verbatim, without quotes.
                style.Append($"background-image:url({backgroundImage});");
            }
            if (!string.IsNullOrEmpty(backgroundColor))
            {
                style.Append($"background-color:{backgroundColor};");
            }
            return style.ToString();
        }

        public static string GetDisplayCss(bool isHide)
        {
            return $"display:{(isHide ? "none" : "block")};";
        }

        /// <summary>
        /// With the default unit, (300, 200) yields "width:300px;height:200px;".
        /// </summary>
        public static string GetSizeStyleCss(int width, int height, string sizeType = "px")
        {
            return $"width:{width}{sizeType};height:{height}{sizeType};";
        }
        public static string GetLocationStyleCss(int left, int top, string locationType = "px")
        {
            return $"left:{left}{locationType};top:{top}{locationType};";
        }

        public static string GetFontStyleCss(string fontName, string fontSize, string fontColor, int fontStyle)
        {
            StringBuilder style = new StringBuilder();
            if (!string.IsNullOrEmpty(fontName))
            {
                style.Append($"font-family:{fontName.Replace("\'", "")};");  //from control font dialog the "'" characters will be added
            }
            if (!string.IsNullOrEmpty(fontSize))
            {
                style.Append($"font-size:{fontSize};");
            }
            if (!string.IsNullOrEmpty(fontColor))
            {
                style.Append($"color:{fontColor};");
            }
            // Style codes map as follows: 1 gives bold upright, 3 italic at normal weight, 4 bold
            // italic, and 2 or any other positive value upright at normal weight; zero or below
            // emits neither property.
            if (fontStyle > 0)
            {
                style.Append($"font-style:{((fontStyle == 3 || fontStyle == 4) ? "italic" : "normal")};");
                style.Append($"font-weight:{((fontStyle == 1 || fontStyle == 4) ? 700 : 400)};");
            }
            return style.ToString();
        }

        public static string GetTextAlign(string textAlign, string verticalAlign)
        {
            StringBuilder style = new StringBuilder();
            if (!string.IsNullOrEmpty(textAlign))
            {
                style.Append($"text-align:{textAlign};");
            }
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                style.Append($"vertical-align:{verticalAlign};");
            }
            return style.ToString();
        }

        public static string GetZindex(int zindex)
        {
            // Zero or negative values leave z-index unset, so the browser's default stacking
            // applies.
            if (zindex > 0)
            {
                return $"z-index:{zindex};";
            }
            return String.Empty;
        }
    }
}
