/*
 * Defines the two built-in cabinet screen templates, single-face and multi-face, and a read-only
 * list holding both. Each entry names its module, its template, and the scripts, libraries and
 * style sheet it loads. The two share the faceIdentify module, the same two libraries and the
 * cabinetsFace style, and differ only in screen type and template script. The edit-mode lists are
 * left null.
 */
using SignIn.ExternalScreen.Entites;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SignIn.ExternalScreen.Constants
{
    /// <summary>
    /// 模板加载管理
    /// </summary>
    public class TemplateScreenConstants
    {
        public TemplateScreenConstants()
        {
        }

        /// <summary>
        /// 柜体正面大屏
        /// </summary>
        public static readonly TemplateScreenInfo CabinetsSingleFaceTemplate = new TemplateScreenInfo()
        {
            ScreenType = ScreenType.CabinetsSingleFace,
            ModuleName = "faceIdentify",
            TemplateName = "cabinetsSingleFace",
            TemplateJsNames = new List<string>() { "faceIdentify", "engine", "cabinetsSingleFace" },
            LibJsNames = new List<string>() { "animationQueue", "requestAnimFrame" },
            CssNames = new List<string>() { "cabinetsFace" }
        };

        /// <summary>
        /// 柜体多面大屏
        /// </summary>
        public static readonly TemplateScreenInfo CabinetsMultiFaceTemplate = new TemplateScreenInfo()
        {
            ScreenType = ScreenType.CabinetsMultiFace,
            ModuleName = "faceIdentify",
            TemplateName = "cabinetsMultiFace",
            TemplateJsNames = new List<string>() { "faceIdentify", "engine", "cabinetsMultiFace" },
            LibJsNames = new List<string>() { "animationQueue", "requestAnimFrame" },
            CssNames = new List<string>() { "cabinetsFace" }
        };

        /// <summary>
        /// 模板集合
        /// </summary>
        public static readonly ReadOnlyCollection<TemplateScreenInfo> Templates =
            new ReadOnlyCollection<TemplateScreenInfo>(new TemplateScreenInfo[]
            {
                CabinetsSingleFaceTemplate,CabinetsMultiFaceTemplate
            });
    }
}
