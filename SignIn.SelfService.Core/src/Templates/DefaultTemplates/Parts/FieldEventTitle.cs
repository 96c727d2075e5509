/*
 * Creates the event title part used by several default screens: a FieldSystem part keyed by Title,
 * with empty Text and a resource-looked-up placeholder in EditDisplayName.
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
    /// Class FieldEventTitle.
    /// </summary>
    internal class FieldEventTitle
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // The defaults are a 600 by 60 box at (40, 60) with 44px white left-aligned text.
            // Verticalalign is not set here; DefaultWelcomeScreen sets it when it enlarges and
            // centres this part.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                Text = "",
                EditDisplayName = SR.GetResource("{会议标题}"),
                ItemName = "Title",
                ItemType = "FieldSystem",
                FieldName = "Title",
                Width = 600,
                Height = 60,
                LocationX = 40,
                LocationY = 60,
                FontName = "微软雅黑",
                FontColor = "white",
                FontSize = "44px",
                FontStyle = 0,
                Textalign = "left"
            };

        }

    }
}
