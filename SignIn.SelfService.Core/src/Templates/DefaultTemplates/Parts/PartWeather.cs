/*
 * Creates the weather gadget, a 130 by 60 box at (1690, 60) with white text and template
 * "GadgetWeather.html". Its right edge of 1690 + 130 = 1820 is where the network-state part begins
 * on the same row.
 */
using System.Web;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Helper;
using SignIn.Framework.Resource;
namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartWeather
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                ItemName = "GadgetWeather",
                ItemType = "GadgetWeather",
                FieldName = "",
                Width = 130,
                Height = 60,
                LocationX = 1690,
                LocationY = 60 + 0,
                FontColor = "white",
                TemplatePath = "GadgetWeather" + ".HTML".ToLower()
            };
            return part;
        }
    }
}
