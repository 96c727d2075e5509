/*
 * Creates a generic FieldSystem part with blank Text and EditDisplayName and no FieldName, so it
 * names no field until a caller sets one.
 */
using System.Web;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    /// <summary>
    /// Class FieldSystem.
    /// </summary>
    internal class FieldSystem
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // The defaults are a 200 by 40 box at (747, 324) with centred 16px text. Unlike
            // FieldEventTitle, it sets Verticalalign itself and uses the short colour form "#fff".
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                Text = "",
                EditDisplayName = "",
                ItemName = "FieldSystem",
                ItemType = "FieldSystem",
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
        }

    }
}
