/*
 * Styles a content-info element from its part settings alone. Unlike the default generator it adds
 * no absolute positioning, and an element without a ScreenViewPart gets an empty style.
 */
using System.Text;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Templates.HtmlElements;
namespace SignIn.SelfService.Core.Templates.CssGenerators
{
    public class ContentInfoCssGenerator : DefaultCssGenerator
    {
        public override string GetStyleCss(IHtmlElement element)
        {
            var style= new StringBuilder();
            if (element != null && element.HtmlElement != null && element.HtmlElement is ScreenViewPart)
            {
                style.Append(GetPartStyleCss(element.HtmlElement as ScreenViewPart));
            }
            return style.ToString();
        }
    }
}
