/*
 * Creates the countdown part, 95 by 70 at (1725, 176), in 32px text. Its ItemName differs from its
 * ItemType, which reuses the custom-field type. ZIndex 20 is the only z-index set among these
 * default parts.
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Helper;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartTimer
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                ItemName = "GadgetCountdown",
                ItemType = "FieldCustome",
                LocationX = 1725,
                LocationY = 176,
                EditDisplayName = "120",
                Text = "120",
                Width = 95, 
                Height = 70,
                ZIndex = 20,
                FontColor = "#ffd200",
                FontName = "微软雅黑",
                FontSize = "32px"
            };
            return part;
        }
    }
}
