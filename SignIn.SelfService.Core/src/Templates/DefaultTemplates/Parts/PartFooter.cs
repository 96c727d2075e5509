/*
 * Creates the footer part, 80 high at (0, 1000), with template path "footer.html".
 */
using System.Web;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Helper;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartFooter
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                ItemName = "footer",
                ItemType = "footer",
                TemplatePath = "footer" + ".HTML".ToLower(),
                LocationX = 0,
                LocationY = 1000,
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = 80
            };
            return part;
        }
    }
}
