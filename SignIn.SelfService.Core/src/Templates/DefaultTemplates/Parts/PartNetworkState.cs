/*
 * Creates the network-state gadget, a 60 by 60 box at (1820, 60) with white text, an empty field
 * name and template path "GadgetWlan.html". Its left edge of 1820 is where the weather part ends
 * (1690 + 130).
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Helper;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartNetworkState
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                ItemName = "GadgetWlan",
                ItemType = "GadgetWlan",
                FieldName = "",
                Width = 60,
                Height = 60,
                LocationX = 1820,
                LocationY = 60,
                FontColor = "white",
                TemplatePath = "GadgetWlan" + ".HTML".ToLower()
            };
            return part;
        }
    }
}
