/*
 * Builds the default print-confirm screen as a fresh ScreenView whose ItemList holds three
 * caption-and-value rows for name, company and position. Each row is two ScreenViewParts at the
 * same LocationY: a caption with fixed text, placed with the title constants, and a FieldSystem
 * part, placed with the value constants. The private constants are the only shared state, and the
 * static initialiser of DefaultScreens.PrintConfirmScreen runs CreateNew. Each call builds new
 * objects, so editing one result does not change what later calls return.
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
    /// 默认打印确认页
    /// </summary>
    internal class DefaultPrintConfirmScreen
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
            // The screen takes its size from DefaultConstants.DefaultScreenSize and its Template
            // tag from TemplateType.DefaultScreenPrintCardConfirm. ItemList starts empty, and the
            // parts below are appended row by row.
            var sv = new Entity.SelfServiceMachine.ScreenView
            {
                Template = Entity.SelfServiceMachine.TemplateType.DefaultScreenPrintCardConfirm,
                Width = DefaultConstants.DefaultScreenSize.Width,
                Height = DefaultConstants.DefaultScreenSize.Height,
                BackgroundImage = "../../htmls/images/ico002.png",
                ItemList = new List<ScreenViewPart>()
            };
            // Caption column: the box spans x 750 to 900 (DefaultTilteLeft + DefaultTitleWidth)
            // and is right-aligned, so the caption text ends 20 px before the value column at 920.
            // Rows sit 60 px apart (450, 510, 570) and are 30 px tall, which leaves 30 px between
            // rows. Text and EditDisplayName carry the same literal caption.
            var pt1 = new Entity.SelfServiceMachine.ScreenViewPart()
            {
                Text = "姓名：",
                EditDisplayName = "姓名：",
                ItemName = "",
                ItemType = "FieldCustome",
                FieldName = "",
                Width = DefaultTitleWidth,
                Height = DefaultTitleHeight,
                LocationX = DefaultTilteLeft,
                LocationY = 450,
                FontName = "微软雅黑",
                FontColor = DefaultTitleForeColor,
                FontSize = "24px",
                Textalign = "right",
                Verticalalign = "middle",
                BackgroundColor = DefaultTitleBackColor
            };
            sv.ItemList.Add(pt1);
            // Value column: spans x 920 to 1170 (920 + 250) and is left-aligned, at the same
            // LocationY as its caption so the pair reads as one line. Text is empty. FieldName and
            // ItemName hold the key RealName, and EditDisplayName holds a braced placeholder, so
            // this part has no text of its own to show.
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
            // Second row, 60 px below the first. Apart from its caption and LocationY it repeats
            // the first caption's settings, so a style change has to be made in each caption part.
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
            // Value for the company row, keyed by Company and aligned with its caption at y 510.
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
            // Third and last caption, at y 570; its box bottom is at 600.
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
            // Value for the third row, keyed by PosStatusEx in both FieldName and ItemName.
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
            // The returned view holds six parts, with the caption before the value in each row.
            return sv;
        }
    }
}
