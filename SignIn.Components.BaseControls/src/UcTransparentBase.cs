using System.Drawing;
using System.Windows.Forms;
using SignIn.ViewInterfaces;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 透明背景的弹出层基类（菜单、消息框等），可经 OwnerContainer 在主界面中打开其它界面。
    /// </summary>
    public class UcTransparentBase : UserControl
    {
        public UcTransparentBase()
        {
            // The style flag has to be set before BackColor, because the BackColor setter rejects
            // a transparent colour without it.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// 承载本控件的主界面（窗体实现 IContainerView 时），否则为 null
        /// </summary>
        protected IContainerView OwnerContainer
        {
            // This is null while the control is not yet on a form.
            get { return ParentForm as IContainerView; }
        }
    }
}
