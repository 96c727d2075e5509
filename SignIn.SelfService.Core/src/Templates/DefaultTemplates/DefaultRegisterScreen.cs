/*
 * Assembles the default register screen from the part factories under the DefaultScreenRegister
 * template tag. CreateNew creates a ScreenView sized by DefaultConstants.DefaultScreenSize, with
 * the common background image, and appends ten parts in a fixed order. The static initialiser of
 * DefaultScreens.RegisterScreen keeps the one result it builds.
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
    internal class DefaultRegisterScreen
    {
        public static SignIn.Entity.SelfServiceMachine.ScreenView CreateNew()
        {

            var sv = new Entity.SelfServiceMachine.ScreenView
            {
                Template = Entity.SelfServiceMachine.TemplateType.DefaultScreenRegister,
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = DefaultConstants.DefaultScreenSize.Height,
                BackgroundImage = "../../htmls/images/ico002.png",
                ItemList = new List<Entity.SelfServiceMachine.ScreenViewPart>()
            };
            // The event title, date-time, weather, network-state and timer parts come first.
            // TabRegister, the go-home part, both hotline lines and the footer follow. ItemList
            // keeps this insertion order.
            var pt1 = Parts.FieldEventTitle.CreateNew();
            sv.ItemList.Add(pt1);
            var pt2 = Parts.PartDateTime.CreateNew();
            sv.ItemList.Add(pt2);
            var pt3 = Parts.PartWeather.CreateNew();
            sv.ItemList.Add(pt3);
            var pt4 = Parts.PartNetworkState.CreateNew();
            sv.ItemList.Add(pt4);
            var pt5 = Parts.PartTimer.CreateNew();
            sv.ItemList.Add(pt5);
            var pt6 = Parts.TabRegister.CreateNew();
            sv.ItemList.Add(pt6);
            var pt7 = Parts.PartGoHome.CreateNew();
            sv.ItemList.Add(pt7);
            var pt8 = Parts.CustomeFieldHotlineZh.CreateNew();
            sv.ItemList.Add(pt8);
            var pt9 = Parts.CustomeFieldHotlineEn.CreateNew();
            sv.ItemList.Add(pt9);
            var pt10 = Parts.PartFooter.CreateNew();
            sv.ItemList.Add(pt10);
            return sv;
        }
    }
}
