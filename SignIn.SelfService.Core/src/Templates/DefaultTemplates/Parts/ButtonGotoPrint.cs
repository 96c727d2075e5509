/*
 * Creates a 430 by 430 gadget part named GadgetBadge at (470, 300), the same box ButtonGotoSignIn
 * uses.
 */
using System;
using System.Web;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    /// <summary>
    /// Class ButtonGotoPrint.
    /// </summary>
    internal class ButtonGotoPrint
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // TemplatePath is "GadgetBadge" + ".html", giving "GadgetBadge.html". ItemName and
            // ItemType hold the same string.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                ItemName = "GadgetBadge",
                ItemType = "GadgetBadge",
                FieldName = "",
                Width = 430,
                Height = 430,
                LocationX = 470,
                LocationY = 300,
                TemplatePath = "GadgetBadge" + ".HTML".ToLower(),
            };
        }

    }
}
