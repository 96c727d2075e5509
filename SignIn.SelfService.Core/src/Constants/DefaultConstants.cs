using System.Drawing;
using SignIn.Framework.OAuth;

namespace SignIn.SelfService.Core.Constants
{
    /// <summary>
    /// 自助机默认值
    /// </summary>
    public static class DefaultConstants
    {
        /// <summary>
        /// 模板设计时的默认屏幕尺寸，运行时按 App.WorkingScreen 缩放
        /// </summary>
        public static readonly Size DefaultScreenSize = new Size(1920, 1080);

        /// <summary>
        /// 打印机默认剩余纸张数
        /// </summary>
        public const int DefaultPagerNumber = 500;

        /// <summary>
        /// 活动报名页地址（后接活动ID），在API服务器上
        /// </summary>
        public static string RegisterBaseUrl => OAuthBase.BuildUri("/EventV5/Join/").AbsoluteUri;
    }
}
