/*
 * Styles div-type elements by adding font and text alignment to the default style. It then appends
 * a later display value, so a visible part ends up as table instead of block. Elements without a
 * ScreenViewPart get the default style.
 */
using System.Text;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Templates.HtmlElements;
namespace SignIn.SelfService.Core.Templates.CssGenerators
{
    public class DivCssGenerator : DefaultCssGenerator
    {
        public override string GetStyleCss(IHtmlElement element)
        {
            var part = element.HtmlElement as ScreenViewPart;
            if (part != null)
            {
                var style = new StringBuilder(base.GetStyleCss(element));
                style.Append(CssStyleGenerator.GetFontStyleCss(part.FontName, part.FontSize, part.FontColor, part.FontStyle));
                style.Append(CssStyleGenerator.GetTextAlign(part.Textalign, part.Verticalalign));
                style.Append($"display:{(part.IsHide ? "none" : "table")};");
                return style.ToString();
            }
            return base.GetStyleCss(element);
        }
    }
}
