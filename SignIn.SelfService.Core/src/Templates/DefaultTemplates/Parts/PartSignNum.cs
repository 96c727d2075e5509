/*
 * Creates the sign-in count gadget, a 200 by 40 box at (1600, 940), with 30px white text and
 * localized initial text and editor label.
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartSignNum
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                Text = SR.GetResource("已签到：0人"),
                EditDisplayName = SR.GetResource("会议签到人数"),
                ItemName = "GadgetSignNum",
                ItemType = "GadgetSignNum",
                Width = 200,
                Height = 40,
                FontName = "微软雅黑",
                FontSize = "30px",
                FontColor = "white",
                LocationX = 1600,
                LocationY = 940,
                TemplatePath = "GadgetSignNum" + ".HTML".ToLower()
            };
            return part;
        }
    }
}
