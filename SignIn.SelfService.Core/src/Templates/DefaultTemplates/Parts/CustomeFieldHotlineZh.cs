/*
 * Creates the Chinese hotline text part; its Text and EditDisplayName both come from
 * SR.GetResource for the same key.
 */
using SignIn.Framework.Resource;
using System.Web;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Exceptions;

namespace SignIn.SelfService.Core.Templates.DefaultTemplates.Parts
{
    /// <summary>
    /// Class CustomeFieldHotlineZh.
    /// </summary>
    internal class CustomeFieldHotlineZh
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // The 250 by 19 box at (20, 1020) ends at y 1039, one pixel above the English line at
            // 1040. The two parts share width, font, colour and ZIndex 10 but are built
            // separately, so a layout change to one leaves the other as it was.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                Text = SR.GetResource("服务热线：400-555-0100"),
                EditDisplayName = SR.GetResource("服务热线：400-555-0100"),
                ItemName = "service-tel-ch",
                ItemType = "FieldCustome",
                Width = 250,
                Height = 19,
                LocationX = 20,
                LocationY = 1020,
                FontColor = "white",
                FontName = "微软雅黑",
                FontSize = "14px",
                FontStyle =0,
                ZIndex =10,
            };
        }

    }
}
