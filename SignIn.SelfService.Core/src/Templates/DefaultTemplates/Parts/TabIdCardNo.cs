/*
 * Creates the ID-card tab part with template "TabID.html" and -1 for location and size.
 * DefaultCssGenerator skips the size for non-positive values but still writes the location.
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class TabIdCardNo
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart()
            {
                ItemName = "TabID",
                ItemType = "TabID",
                TemplatePath = "TabID" + ".HTML".ToLower(),
                LocationX = -1,
                LocationY = -1,
                Width = -1,
                Height = -1
            };
            return part;
        }
    }
}
