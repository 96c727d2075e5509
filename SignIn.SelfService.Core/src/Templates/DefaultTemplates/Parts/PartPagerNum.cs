/*
 * Creates the paper-count gadget, 200 by 40 at x 300, with white text, a localized editor label
 * and template "GadgetPaper.html".
 */
using System.Web;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Helper;
using SignIn.Framework.Resource;
namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartPagerNum
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                EditDisplayName = SR.GetResource("剩余纸张数"),
                ItemName = "GadgetPaper",
                ItemType = "GadgetPaper",
                Width = 200,
                Height = 40,
                FontName = "微软雅黑",
                FontColor = "white",
                LocationX = 300,
                LocationY = 1080 - 40 - 20,
                TemplatePath = "GadgetPaper" + ".HTML".ToLower()
            };
            return part;
        }
    }
}
