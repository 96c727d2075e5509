/*
 * Creates the top-left menu part with template "TopLeftMenu.html" and -1 location and size. Unlike
 * the other part factories here, the class is public rather than internal.
 */
using System.Web;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    public class TopLeftMenu
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                ItemName = "TopLeftMenu",
                ItemType = "TopLeftMenu",
                TemplatePath = "TopLeftMenu" + ".HTML".ToLower(),
                LocationX = -1,
                LocationY = -1,
                Width = -1,
                Height = -1
            };
            return part;
        }
    }
}
