/*
 * Builds the default ScreenViewTemplateInfo for one event. EventId is set to the given eid with no
 * check, IsDefault is true, and the detail list is filled from the nine static DefaultScreens
 * fields. Those fields are initialised once, when DefaultScreens is first used, so every call
 * reads the same nine field values.
 */
using System.Collections.Generic;
using System.Web;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates
{
    /// <summary>
    /// Class DefaultTemplate.
    /// </summary>
    public static class DefaultTemplate
    {
        /// <summary>
        /// Creates the new default.
        /// </summary>
        /// <param name="eid">The eid.</param>
        /// <returns>ScreenViewTemplateInfo.</returns>
        public static Entity.SelfServiceMachine.ScreenViewTemplateInfo CreateNewDefault(long eid)
        {
            var info = new Entity.SelfServiceMachine.ScreenViewTemplateInfo()
                       {
                           EventId = eid,
                           IsDefault = true,
                           TemplateTitle = "系统默认模板",
                           TemplateDetailList = new List<ScreenView>()
                       };
            // The list order is fixed here: print entry, print operation, sign-in entry, sign-in
            // operation, welcome, register, sign-in success, print confirm, standby. Each of the
            // nine DefaultScreens fields appears exactly once.
            info.TemplateDetailList.AddRange(new[] {
                DefaultScreens.PrintCardMainScreen,
                DefaultScreens.PrintCardOperationScreen,
                DefaultScreens.SignInMainScreen,
                DefaultScreens.SignInOperationScreen,
                DefaultScreens.WelcomeScreen,
                DefaultScreens.RegisterScreen,
                DefaultScreens.SignInSuccessScreen,
                DefaultScreens.PrintConfirmScreen,
                DefaultScreens.StandbyScreen,
            });
            return info;
        }
    }
}
