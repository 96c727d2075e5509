/*
 * Creates the GadgetSign button part, a 430 by 430 box at (470, 300) with an empty FieldName.
 */
using System;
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
    /// Class ButtonGotoSignIn.
    /// </summary>
    internal class ButtonGotoSignIn
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // TemplatePath works out to "GadgetSign.html". The box spans x 470 to 900, so the
            // register button at 1020 sits to its right with a 120 px gap.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                ItemName = "GadgetSign",
                ItemType = "GadgetSign",
                FieldName = "",
                Width = 430,
                Height = 430,
                LocationX = 470,
                LocationY = 300,
                TemplatePath = "GadgetSign" + ".HTML".ToLower(),
            };
        }

    }
}
