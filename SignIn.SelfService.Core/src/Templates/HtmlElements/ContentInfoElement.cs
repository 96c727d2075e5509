/*
 * Custom part element that renders under the tag name "contentinfo", taking every other behaviour
 * from CustomePartElement.
 */
using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    public class ContentInfoElement : CustomePartElement
    {
        public ContentInfoElement(ScreenViewPart item) : base(item)
        {
        }

        public override string ElementTagName
        {
            get
            {
                return "contentinfo";
            }
        }
    }
}
