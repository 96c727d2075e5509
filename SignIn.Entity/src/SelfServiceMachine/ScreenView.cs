/*
 * Describes one screen of a self-service template: its detail id and TemplateType, the
 * ScreenViewPart items placed on it, the background image or colour, the width and height, and the
 * locations of custom JS and CSS files.
 */
using System.Collections.Generic;

namespace SignIn.Entity.SelfServiceMachine
{
    public class ScreenView
    {
       public long TemplateDetailId { get; set; }
       public TemplateType Template { get; set; }
       public List<ScreenViewPart> ItemList { get; set; } 
       public string BackgroundImage { get; set; }
       public string BackgroundColor { get; set; }
       public int Width { get; set; }
       public int Height { get; set; }

        /// <summary>
        /// 用户JS修改文件地址
        /// </summary>
       public string CustomerJS { get; set; }

        /// <summary>
        /// 用户自定义CSS文件地址
        /// </summary>
       public string CustomerCss { get; set; }
    }
}
