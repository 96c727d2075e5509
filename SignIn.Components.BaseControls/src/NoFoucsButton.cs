/*
 * Button base that swallows clicks when the current application mode is one its flags mark as not
 * supported. It also holds the NotSupport appearance values that MouseEnterStyleExButton reads.
 * OnClick and OnMouseClick test the same three mode flags against
 * ApplicationFramework.CurrentParameter. With NotSupportOfflineModel set, OnClick also warns and
 * blocks in auto or online mode without extranet access, while OnMouseClick blocks silently and
 * only in auto mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework;
using SignIn.Framework.Monitors;
using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 不需要获得焦点的按钮
    /// </summary>
    public class NoFoucsButton : UserActionButton
    {

        /// <summary>
        /// 读取或设置此控件是否可以成为用户交互的目标。
        /// </summary>
        /// <returns>
        /// 始终为 false。
        /// </returns>
        public bool Selectable
        {
            // This always reads false. Any assignment, true or false, clears the Selectable style,
            // so the control is not selected by clicking or tabbing.
            get { return false; }
            set { this.SetStyle(ControlStyles.Selectable, false); }
        }

        /// <summary>
        /// 获取或设置局域网客户端模块不支持
        /// </summary>
        public bool NotSupportLanClientModel { get; set; }

        /// <summary>
        /// 获取或设置离线模式不支持
        /// </summary>
        public bool NotSupportOfflineModel { get; set; }

        /// <summary>
        /// 获取或设置外网客户端模式不支持
        /// </summary>
        public bool NotSupportPartialClientModel { get; set; }

        /// <summary>
        /// 获取或设置不支持情况的背景图像
        /// </summary>
        public Image NotSupportBackgroundImage { get; set; }

        /// <summary>
        /// 获取或设置不支持情况下字体
        /// </summary>
        public Font NotSupportFont { get; set; }

        /// <summary>
        /// 获取或设置不支持情况下颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public Color NotSupportForeColor { get; set; }

        /// <summary>
        /// 如果不可用不触发Click更改
        /// </summary>
        /// <param name="e">Additional event data.</param>
        protected override void OnClick(EventArgs e)
        {
            // A null CurrentParameter passes every check, so the click goes through.
            if (NotSupportLanClientModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsLanClient)
            {
                return;
            }

            if (NotSupportPartialClientModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsPartialClient)
            {
                return;
            }

            if (NotSupportOfflineModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsOffline)
            {
                return;
            }

            // This check is reached only when no earlier check returned. It shows a warning box on
            // each blocked click and returns without raising Click.
            if (NotSupportOfflineModel && ApplicationFramework.CurrentParameter != null && (ApplicationFramework.CurrentParameter.IsAuto || ApplicationFramework.CurrentParameter.IsOnline))
            {
                if (!NetworkStatusMonitor.DefaultMonitor.HasExtranet)
                {
                    MessageBox.Show(SR.GetResource("网络连接异常，请检查您的网络连接！"), SR.GetResource("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Click is raised only after every check has passed.
            base.OnClick(e);
        }

        /// <summary>
        /// 如果不可用不触发Click更改
        /// </summary>
        /// <param name="e">Additional event data.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (NotSupportLanClientModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsLanClient)
            {
                return;
            }

            if (NotSupportPartialClientModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsPartialClient)
            {
                return;
            }

            if (NotSupportOfflineModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsOffline)
            {
                return;
            }

            // This check covers only auto mode and shows no message. In online mode without
            // extranet access, Click is blocked with a warning, but MouseClick still fires.
            if (NotSupportOfflineModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsAuto && !NetworkStatusMonitor.DefaultMonitor.HasExtranet)
            {
                return;
            }

            base.OnMouseClick(e);
        }
    }
}
