/*
 * Renders the page body as the body tag, then an optional editing menu, then a full-screen wrapper
 * div around the body's inner HTML. In edit mode the top-left menu part is built through
 * HtmlElementFactory and placed ahead of the wrapper.
 */
using System.Text;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.SelfService.Core.Templates.HtmlElements;

namespace SignIn.SelfService.Core.Templates.Generators
{
    public class HtmlBodyGenerator:AbstractHtmlPartGenerator
    {
        private readonly bool _isEdit;

        public HtmlBodyGenerator(bool isEdit=false):base("body")
        {
            _isEdit = isEdit;
        }


        private string GetLeftTopMenuHtml()
        {
            // Builds the menu's element from a new TopLeftMenu part and returns an empty string
            // when no element comes back.
            var element = HtmlElementFactory.GetHtmlItemElement(TopLeftMenu.CreateNew());
            if (element != null)
            {
                return element.GetHtml();
            }
            return string.Empty;
        }

        protected override string GetElementTagStart(IHtmlElement element)
        {
            var sbr=new StringBuilder();

            sbr.AppendLine(base.GetElementTagStart(element));

            if (_isEdit)
            {
                sbr.Append(GetLeftTopMenuHtml());
            }

            // The wrapper div opened here is the first thing GetElementTagEnd closes, so the two
            // overrides must stay paired.
            sbr.AppendLine("<div class=\"full-screen\">");

            return sbr.ToString();
        }

        protected override string GetElementTagEnd(IHtmlElement element)
        {
            var sbr=new StringBuilder();
            // Closes the full-screen wrapper before the body tag, which matches the nesting opened
            // in GetElementTagStart.
            sbr.AppendLine("</div>");
            sbr.AppendLine(base.GetElementTagEnd(element));
            return sbr.ToString();
        }
    }
}
