/*
 * Base CSS generator. The style starts with "position: absolute;", and a ScreenViewPart element
 * adds its size, location, visibility, background colour and z-index.
 */
using System.Text;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Templates.HtmlElements;

namespace SignIn.SelfService.Core.Templates.CssGenerators
{
    public class DefaultCssGenerator : ICssGenerator
    {
        public virtual string GetStyleCss(IHtmlElement element)
        {
            var sbuilder = new StringBuilder("position: absolute;");
            if (element != null && element.HtmlElement != null && element.HtmlElement is ScreenViewPart)
                sbuilder.Append(GetPartStyleCss(element.HtmlElement as ScreenViewPart));
            return sbuilder.ToString();
        }

        protected virtual string GetPartStyleCss(ScreenViewPart part)
        {
            var sbuilder = new StringBuilder();
            if (part != null)
            {
                // Size is written only when both dimensions are positive. Parts with -1 sizes get
                // no width or height, while their location is still written as -1.
                if (part.Width > 0 && part.Height > 0) sbuilder.Append(CssStyleGenerator.GetSizeStyleCss((int) part.Width, (int) part.Height, "px"));
                sbuilder.Append(CssStyleGenerator.GetLocationStyleCss((int) part.LocationX, (int) part.LocationY, "px"));
                // Hidden parts get display:none. A subclass may append a later display value,
                // which overrides this one.
                sbuilder.Append($"display:{(part.IsHide ? "none" : "block")};");
                sbuilder.Append(CssStyleGenerator.GetBackgroundStyleCss("", part.BackgroundColor));
                sbuilder.Append(CssStyleGenerator.GetZindex(part.ZIndex));
            }
            return sbuilder.ToString();
        }
    }
}
