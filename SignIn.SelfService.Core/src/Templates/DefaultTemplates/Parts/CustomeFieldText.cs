/*
 * Creates a custom-text part with localized text and editor label. It is a 200 by 40 box at (747,
 * 324) with white text, centred horizontally and middle-aligned vertically. Each call builds a new
 * object, so changing one part does not affect others.
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Helper;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class CustomeFieldText
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                Text = SR.GetResource("自定义文本"),
                EditDisplayName = SR.GetResource("{自定义文本}"),
                ItemName = "FieldCustome",
                ItemType = "FieldCustome",
                Width = 200,
                Height = 40,
                LocationX = 747,
                LocationY = 324,
                Textalign = "center",
                Verticalalign = "middle",
                FontName = "微软雅黑",
                FontColor = "#fff",
                FontSize = "16px"
            };
            return part;
        }
    }
}
