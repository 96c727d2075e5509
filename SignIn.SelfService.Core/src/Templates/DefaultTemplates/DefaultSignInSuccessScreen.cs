/*
 * Builds the default sign-in success screen, tagged TemplateType.DefaultScreenSignInConfirm, as a
 * ScreenView with three caption-and-value rows for name, company and position. Its private layout
 * constants hold the same values as those in DefaultPrintConfirmScreen but are separate
 * declarations. Changing one screen's constants therefore leaves the other screen's layout as it
 * is. CreateNew reads only these constants and DefaultConstants.DefaultScreenSize and returns new
 * objects on every call. The static initialiser of DefaultScreens.SignInSuccessScreen calls it
 * once.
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
    /// The layout is two fixed columns: captions from x 750 for 150 px and values from x 920 for
    /// 250 px, both 30 px tall, with one text colour for both. The 20 px between 900 and 920
    /// separates each right-aligned caption from its left-aligned value.
    /// </summary>
    internal class DefaultSignInSuccessScreen
    {
        #region 默认字段配置

        /// <summary>
        /// 默认字段在X轴的起始坐标
        /// </summary>
        private const int DefaultTilteLeft = 750;
        /// <summary>
        /// 默认字段数值在X轴的起始坐标
        /// </summary>
        private const int DefaultValueLeft = 920;
        /// <summary>
        /// 默认字段标题宽度
        /// </summary>
        private const int DefaultTitleWidth = 150;
        /// <summary>
        /// 默认字段标题高度
        /// </summary>
        private const int DefaultTitleHeight = 30;
        /// <summary>
        /// 默认字段标题背静色
        /// </summary>
        private const string DefaultTitleBackColor = "";
        /// <summary>
        /// 默认字段标题字体色
        /// </summary>
        private const string DefaultTitleForeColor = "#426274";

        /// <summary>
        /// 默认字段数值宽度
        /// </summary>
        private const int DefaultValueWidth = 250;
        /// <summary>
        /// 默认字段数值高度
        /// </summary>
        private const int DefaultValueHeight = 30;
        /// <summary>
        /// 默认字段数值背静色
        /// </summary>
        private const string DefaultValueBackColor = "";
        /// <summary>
        /// 默认字段数值字体色
        /// </summary>
        private const string DefaultValueForeColor = "#426274";

        #endregion

        /// <summary>
        /// Creates the new.
        /// </summary>
        /// <returns>ScreenView.</returns>
        public static SignIn.Entity.SelfServiceMachine.ScreenView CreateNew()
        {
            // The view starts with an empty ItemList. Six parts are added below with the caption
            // before the value in each row, so the list reads name caption, name value, company
            // caption, and so on.
            var sv = new Entity.SelfServiceMachine.ScreenView
            {
                Template = Entity.SelfServiceMachine.TemplateType.DefaultScreenSignInConfirm,
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = DefaultConstants.DefaultScreenSize.Height,
                BackgroundImage = "../../htmls/images/ico002.png",
                ItemList = new List<Entity.SelfServiceMachine.ScreenViewPart>()
            };
            // Name caption: Text and EditDisplayName are the same fixed label, ItemType is
            // FieldCustome and FieldName is empty, so the part carries its text directly rather
            // than a field key. Right alignment pushes the text to x 900, the right edge of the
            // 750 + 150 box.
            var pt1 = new Entity.SelfServiceMachine.ScreenViewPart()
                                {
                                    Text = "姓名：",
                                    EditDisplayName = "姓名：",
                                    ItemName = "",
                                    ItemType = "FieldCustome",
                                    FieldName = "",
                                    Width = DefaultTitleWidth,
                                    Height =DefaultTitleHeight,
                                    LocationX = DefaultTilteLeft,
                                    LocationY = 450,
                                    FontColor = DefaultTitleForeColor,
                                    FontName = "微软雅黑",
                                    FontSize = "24px",
                                    Textalign = "right",
                                    Verticalalign = "middle",
                                    BackgroundColor = DefaultTitleBackColor
                                };
            sv.ItemList.Add(pt1);
            // Name value: ItemType FieldSystem, with FieldName and ItemName both RealName, empty
            // Text and a braced placeholder in EditDisplayName. LocationY 450 matches the caption
            // so the pair forms one row; keep the two Y values equal when moving a row.
            var pt1x = new Entity.SelfServiceMachine.ScreenViewPart()
                                {
                                    Text = "",
                                    EditDisplayName = "{姓名}",
                                    ItemName = "RealName",
                                    ItemType = "FieldSystem",
                                    FieldName = "RealName",
                                    Width = DefaultValueWidth,
                                    Height = DefaultValueHeight,
                                    LocationX = DefaultValueLeft,
                                    LocationY = 450,
                                    FontName = "微软雅黑",
                                    FontColor = DefaultValueForeColor,
                                    FontSize = "24px",
                                    Textalign = "left",
                                    Verticalalign = "middle",
                                    BackgroundColor = DefaultValueBackColor
                                };
            sv.ItemList.Add(pt1x);
            // Company caption at y 510, 60 px below the name row; with 30 px boxes that leaves 30
            // px of space between rows.
            var pt2 = new Entity.SelfServiceMachine.ScreenViewPart()
                                {
                                    Text = "公司：",
                                    EditDisplayName = "公司：",
                                    ItemName = "",
                                    ItemType = "FieldCustome",
                                    FieldName = "",
                                    Width = DefaultTitleWidth,
                                    Height = DefaultTitleHeight,
                                    LocationX = DefaultTilteLeft,
                                    LocationY = 510,
                                    FontName = "微软雅黑",
                                    FontColor = DefaultTitleForeColor,
                                    FontSize = "24px",
                                    Textalign = "right",
                                    Verticalalign = "middle",
                                    BackgroundColor = DefaultTitleBackColor
                                };
            sv.ItemList.Add(pt2);
            // Company value keyed by Company, at the same y as its caption. Its width of 250 puts
            // the right edge at 1170.
            var pt2x = new Entity.SelfServiceMachine.ScreenViewPart()
                                {
                                    Text = "",
                                    EditDisplayName = "{公司}",
                                    ItemName = "Company",
                                    ItemType = "FieldSystem",
                                    FieldName = "Company",
                                    Width = DefaultValueWidth,
                                    Height = DefaultValueHeight,
                                    LocationX = DefaultValueLeft,
                                    LocationY = 510,
                                    FontName = "微软雅黑",
                                    FontColor = DefaultValueForeColor,
                                    FontSize = "24px",
                                    Textalign = "left",
                                    Verticalalign = "middle",
                                    BackgroundColor = DefaultValueBackColor
                                };
            sv.ItemList.Add(pt2x);
            // Position caption at y 570, the third step of 60 from 450. Keeping that spacing, a
            // fourth row would sit at 630.
            var pt3 = new Entity.SelfServiceMachine.ScreenViewPart()
                                {
                                    Text = "职位：",
                                    EditDisplayName = "职位：",
                                    ItemName = "",
                                    ItemType = "FieldCustome",
                                    FieldName = "",
                                    Width = DefaultTitleWidth,
                                    Height = DefaultTitleHeight,
                                    LocationX = DefaultTilteLeft,
                                    LocationY = 570,
                                    FontName = "微软雅黑",
                                    FontColor = DefaultTitleForeColor,
                                    FontSize = "24px",
                                    Textalign = "right",
                                    Verticalalign = "middle",
                                    BackgroundColor = DefaultTitleBackColor
                                };
            sv.ItemList.Add(pt3);
            // Position value keyed by PosStatusEx. Like the other value parts it takes every size
            // and colour from the value constants, so editing those constants restyles all three
            // values together.
            var pt3x = new Entity.SelfServiceMachine.ScreenViewPart()
                                {
                                    Text = "",
                                    EditDisplayName = "{职位}",
                                    ItemName = "PosStatusEx",
                                    ItemType = "FieldSystem",
                                    FieldName = "PosStatusEx",
                                    Width = DefaultValueWidth,
                                    Height = DefaultValueHeight,
                                    LocationX = DefaultValueLeft,
                                    LocationY = 570,
                                    FontName = "微软雅黑",
                                    FontColor = DefaultValueForeColor,
                                    FontSize = "24px",
                                    Textalign = "left",
                                    Verticalalign = "middle",
                                    BackgroundColor = DefaultValueBackColor
                                };
            sv.ItemList.Add(pt3x);
            // Returns the six-part view; this method keeps no reference to it.
            return sv;
        }
    }
}
