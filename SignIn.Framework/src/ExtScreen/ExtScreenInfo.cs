using System;
using System.Windows.Forms;

namespace SignIn.Framework.ExtScreen
{
    /// <summary>
    /// 外接屏描述对象
    /// </summary>
    public class ExtScreenInfo
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ExtScreenInfo()
        {
            // A fresh GUID per instance means two info objects are never treated as the same
            // screen, even with the same path and type.
            Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 唯一ID
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// 外接屏类型
        /// </summary>
        public ExtScreenType ScreenType { get; set; }

        /// <summary>
        /// 宿主屏幕
        /// </summary>
        public Screen HostScreen { get; set; }

        /// <summary>
        /// 宿主屏幕索引
        /// </summary>
        public int HostScreenIndex { get; set; }

        /// <summary>
        /// 客户端界面全路径
        /// </summary>
        public string ScreenAppFullPath { get; set; }

        /// <summary>
        /// 客户端界面的启动参数
        /// </summary>
        public string StartArguments { get; set; }

        /// <summary>
        /// 启动前执行
        /// </summary>
        public Action BeforeStartProcess { get; set; }

        /// <summary>
        /// 启动后执行
        /// </summary>
        public Action AfterStartProcess { get; set; }

        /// <summary>
        /// 展馆类型
        /// </summary>
        public CustomExtScreenType CustomExtScreenType { get; set; }
    }
}
