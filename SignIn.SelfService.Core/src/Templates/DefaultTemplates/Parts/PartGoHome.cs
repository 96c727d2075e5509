/*
 * Creates the home-button part, a 121 by 121 box at (20, 895), with template path
 * "GadgetHome.html". The lower-casing touches only the extension literal.
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartGoHome
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                ItemName = "GadgetHome",
                ItemType = "GadgetHome",
                Width = 121,
                Height = 121,
                LocationX = 20,
                LocationY = 895,
                TemplatePath = "GadgetHome" + ".HTML".ToLower()
            };
            return part;
        }
    }
}
