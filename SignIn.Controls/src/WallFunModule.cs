using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Controls
{
    /// <summary>
    /// Plain data holder for one tile; nothing here is validated, so any property may be null.
    /// </summary>
    public class WallFunModule
    {
        /// <summary>
        /// 状态处于normal时的图标
        /// </summary>
        public Bitmap Icon { get; set; }

        /// <summary>
        /// 鼠标浮动在控件顶端时所呈现的图标
        /// </summary>
        public Bitmap HoverIcon { get; set; }

        /// <summary>
        /// 模块标题
        /// </summary>
        public string ModuleTitle { get; set; }

        /// <summary>
        /// 连接模块对应的网页或指向应用程序
        /// </summary>
        public string Link { get; set; }
    }
}
