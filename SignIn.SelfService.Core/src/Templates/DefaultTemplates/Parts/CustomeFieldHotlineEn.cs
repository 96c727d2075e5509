/*
 * Creates the English hotline text part, a literal string used for both Text and EditDisplayName
 * with no resource lookup.
 */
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
    /// Class CustomeFieldHotlineEn.
    /// </summary>
    internal class CustomeFieldHotlineEn
    {
        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenViewPart.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenViewPart CreateNew()
        {
            // The box is 250 by 19 at (20, 1040), directly under the Chinese line at y 1020, whose
            // box ends at 1039. ZIndex is 10, the same as the Chinese line's.
            return new Entity.SelfServiceMachine.ScreenViewPart
            {
                Text = "Service hotline：400-555-0100",
                EditDisplayName = "Service hotline：400-555-0100",
                ItemName = "service-tel-en",
                ItemType = "FieldCustome",
                Width = 250,
                Height = 19,
                LocationX = 20,
                LocationY = 1040,
                FontColor = "white",
                FontName = "微软雅黑",
                FontSize = "14px",
                FontStyle =0,
                ZIndex =10,
            };
        }

    }
}
