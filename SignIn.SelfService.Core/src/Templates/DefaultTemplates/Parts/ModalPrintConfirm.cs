/*
 * Creates the print-confirm modal part, hidden at the start, whose markup file is named after its
 * item name.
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
    /// Class ModalPrintConfirm.
    /// </summary>
    internal class ModalPrintConfirm
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // Only the name, type, TemplatePath "ModalPrintConfirm.html", IsHide and ZIndex 1200
            // are set. Size and position keep whatever ScreenViewPart gives them by default.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                ItemName = "ModalPrintConfirm",
                ItemType = "ModalPrintConfirm",
                TemplatePath = "ModalPrintConfirm" + ".HTML".ToLower(),
                IsHide = true,
                ZIndex = 1200,
            };
        }

    }
}
