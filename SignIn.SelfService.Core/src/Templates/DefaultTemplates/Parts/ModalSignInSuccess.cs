/*
 * Creates the sign-in success modal part, which DefaultSignInOperationScreen adds to its item list
 * hidden.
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
    /// Class ModalSignInSuccess.
    /// </summary>
    internal class ModalSignInSuccess
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // TemplatePath becomes "ModalSignInSuccess.html", with IsHide true and ZIndex 1200
            // against the hotline parts' 10. No part factory here sets a higher ZIndex.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                ItemName = "ModalSignInSuccess",
                ItemType = "ModalSignInSuccess",
                TemplatePath = "ModalSignInSuccess" + ".HTML".ToLower(),
                IsHide = true,
                ZIndex = 1200,
            };
        }

    }
}
