/*
 * Creates an image part, a 200 by 200 box at (747, 324), the same spot as the custom-text part. It
 * sets no template path and no font values.
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Constants;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    internal class PartDivImage
    {
        public static ScreenViewPart CreateNew()
        {
            var part = new ScreenViewPart
            {
                Text = "zhantie",
                EditDisplayName = "指示图片",
                ItemName = "GadgetDivImage",
                ItemType = "GadgetDivImage",
                Width = 200,
                Height = 200,
                LocationX = 747,
                LocationY = 324
            };
            return part;
        }
    }
}
