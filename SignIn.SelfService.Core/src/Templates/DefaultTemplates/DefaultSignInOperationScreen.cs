/*
 * Builds the default sign-in operation screen under the DefaultScreenSignIn template tag. It adds
 * the event title, date-time, weather, network-state and timer parts, then TabScanCode and
 * TabInputCode, the go-home part, both hotline lines, the hidden ModalSignInSuccess overlay and
 * the footer: twelve parts in all. DefaultScreens.SignInOperationScreen stores the one instance
 * built.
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
    /// <summary>
    /// 默认签到操作屏
    /// </summary>
    internal class DefaultSignInOperationScreen
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenView.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenView CreateNew()
        {
            var sv = new Entity.SelfServiceMachine.ScreenView
            {
                Template = Entity.SelfServiceMachine.TemplateType.DefaultScreenSignIn,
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
            var pt5 = Parts.PartTimer.CreateNew();
            sv.ItemList.Add(pt5);
            // The two tab parts come from separate factories, and their layout is set there, not
            // here.
            var pt6 = Parts.TabScanCode.CreateNew();
            sv.ItemList.Add(pt6);
            var pt7 = Parts.TabInputCode.CreateNew();
            sv.ItemList.Add(pt7);
            var pt8 = Parts.PartGoHome.CreateNew();
            sv.ItemList.Add(pt8);
            var pt9 = Parts.CustomeFieldHotlineZh.CreateNew();
            sv.ItemList.Add(pt9);
            var pt10 = Parts.CustomeFieldHotlineEn.CreateNew();
            sv.ItemList.Add(pt10);
            // ModalSignInSuccess starts with IsHide set and ZIndex 1200, against the hotline
            // parts' ZIndex of 10. It gets no size or position from this method.
            var pt11 = Parts.ModalSignInSuccess.CreateNew();
            sv.ItemList.Add(pt11);
            var pt12 = Parts.PartFooter.CreateNew();
            sv.ItemList.Add(pt12);
            return sv;
        }
    }
}
