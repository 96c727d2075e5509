/*
 * Creates the GadgetRegister button part: a 430 by 430 box at (1020, 300) whose markup file name
 * is built from its item name.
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
    /// Class ButtonGotoRegister.
    /// </summary>
    internal class ButtonGotoRegister
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // ".HTML".ToLower() yields ".html", so TemplatePath is "GadgetRegister.html". The x of
            // 1020 puts this button 120 px to the right of the sign-in button, which ends at 900.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                ItemName = "GadgetRegister",
                ItemType = "GadgetRegister",
                FieldName = "",
                Width = 430,
                Height = 430,
                LocationX = 1020,
                LocationY = 300,
                TemplatePath = "GadgetRegister" + ".HTML".ToLower(),
            };
        }

    }
}
