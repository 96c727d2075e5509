/*
 * Builds the inline style of the page body. It starts from the default style, then adds size,
 * background and, when needed, a zoom factor that scales the layout to the working screen's width.
 */
using System.Globalization;
using System.Text;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Templates.HtmlElements;

namespace SignIn.SelfService.Core.Templates.CssGenerators
{
    public class BodyCssGenerator : DefaultCssGenerator
    {
        public override string GetStyleCss(IHtmlElement element)
        {
            var style = new StringBuilder(base.GetStyleCss(element));
            var body = GetRealElement<ScreenView>(element);
            if (body != null) style.Append(GetBodyStyleCss(body));
            return style.ToString();
        }

        private string GetBodyStyleCss(ScreenView body)
        {
            var sbuilder = new StringBuilder();
            if (body != null)
            {
                // A width or height of zero or less falls back to 1920 by 1080.
                var height = body.Height <= 0 ? 1080 : body.Height;
                var width = body.Width <= 0 ? 1920 : body.Width;
                sbuilder.Append(CssStyleGenerator.GetSizeStyleCss(width, height, "px"));
                sbuilder.Append(CssStyleGenerator.GetBackgroundStyleCss(body.BackgroundImage, body.BackgroundColor));
                // Zoom is added only when the widths differ. For example, a 1280 px working area
                // and a 1920 px layout give 1280/1920, written as zoom:0.6666666666666666.
                if (width != App.WorkingScreen.WorkingArea.Width)
                {
                    var zoom = 1.0*App.WorkingScreen.WorkingArea.Width/width;
                    // zoom is written with the invariant culture, so a comma decimal separator
                    // in the current culture does not change the value.
                    sbuilder.Append($"zoom:{zoom.ToString(CultureInfo.InvariantCulture)};");
                }
            }
            return sbuilder.ToString();
        }

        protected T GetRealElement<T>(IHtmlElement element) where T : class
        {
            // Returns null when the element or its inner object is missing or is not a T, so
            // callers test for null instead of catching a cast error.
            if (element != null && element.HtmlElement != null) return element.HtmlElement as T;
            return default(T);
        }
    }
}
