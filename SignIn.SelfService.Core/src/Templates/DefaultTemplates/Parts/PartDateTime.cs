/*
 * Creates the date-time gadget part, a 240 by 60 box at (1410, 60) in white text. Text and
 * EditDisplayName hold fixed sample values, and FontStyle is 0.
 */
using System.Web;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Helper;
using SignIn.Framework.Resource;
namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartDateTime
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                Text = "9/11/2020",
                EditDisplayName = "2020-09-11周五14:25",
                ItemName = "GadgetTime",
                ItemType = "GadgetTime",
                Width = 240,
                Height = 60,
                LocationX = 1410,
                LocationY = 60 + 0,
                FontColor = "white",
                FontStyle = 0,
                TemplatePath = "GadgetTime" + ".HTML".ToLower()
            };
            return part;
        }
    }
}
