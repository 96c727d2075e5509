/*
 * Builds the default sign-in entry screen under the DefaultScreenSignInMain template tag, with the
 * same background and screen size as the other default screens. CreateNew appends nine parts from
 * the Parts factories: event title, date-time, weather and network state, then two large buttons,
 * the two hotline lines and the footer. DefaultScreens.SignInMainScreen holds the instance built
 * when that type is initialised.
 */
using System.Collections.Generic;
using System.Web;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates
{
    static class DefaultSignInMainScreen
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenView.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenView CreateNew()
        {
            var sv = new Entity.SelfServiceMachine.ScreenView
            {
                Template = Entity.SelfServiceMachine.TemplateType.DefaultScreenSignInMain,
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = DefaultConstants.DefaultScreenSize.Height,
                BackgroundImage = "../../htmls/images/ico002.png",
                ItemList = new List<Entity.SelfServiceMachine.ScreenViewPart>()
            };
            var pt1 = Parts.FieldEventTitle.CreateNew();
            sv.ItemList.Add(pt1);
            var pt2 = Parts.PartDateTime.CreateNew();
            sv.ItemList.Add(pt2);
            var pt3 = Parts.PartWeather.CreateNew();
            sv.ItemList.Add(pt3);
            var pt4 = Parts.PartNetworkState.CreateNew();
            sv.ItemList.Add(pt4);
            // ButtonGotoSignIn and ButtonGotoRegister are both 430 by 430 at y 300, at x 470 and x
            // 1020. That places them side by side with 1020 − (470 + 430) = 120 px between them,
            // so moving one means checking the other.
            var pt5 = Parts.ButtonGotoSignIn.CreateNew();
            sv.ItemList.Add(pt5);
            var pt6 = Parts.ButtonGotoRegister.CreateNew();
            sv.ItemList.Add(pt6);
            var pt7 = Parts.CustomeFieldHotlineZh.CreateNew();
            sv.ItemList.Add(pt7);
            var pt8 = Parts.CustomeFieldHotlineEn.CreateNew();
            sv.ItemList.Add(pt8);
            var pt9 = Parts.PartFooter.CreateNew();
            sv.ItemList.Add(pt9);
            return sv;
        }
    }
}
