using System.Collections.Generic;

namespace SignIn.ExternalScreen.Entites
{
    /// <summary>
    /// 描述模板大屏幕信息
    /// </summary>
    public class TemplateScreenInfo
    {
        /// <summary>
        /// 大屏幕类型
        /// </summary>
        public ScreenType ScreenType { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// 模板js
        /// </summary>
        public List<string> TemplateJsNames { get; set; }

        /// <summary>
        /// 库文件
        /// </summary>
        public List<string> LibJsNames { get; set; }

        /// <summary>
        /// 模板CSS
        /// </summary>
        public List<string> CssNames { get; set; }

        /// <summary>
        /// 编辑模板Js
        /// </summary>
        public List<string> EidtTemplateJsNames { get; set; }

        /// <summary>
        /// 编辑库文件
        /// </summary>
        public List<string> EidtLibJsNames { get; set; }

        /// <summary>
        /// 编辑模板样式
        /// </summary>
        public List<string> EidtCssNames { get; set; }
    }
}
