using SignIn.Common.Enums;
using SignIn.Framework;
using SignIn.ViewInterfaces;
using SignIn.Skin;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 用户区的用户控件的基类
    /// </summary>
    public partial class UcBase : UserControl, ISkinManager, IViewBase
    {
        #region 构造函数

        /// <summary>
        /// Protected, so only derived controls create instances.
        /// </summary>
        protected UcBase()
        {
            InitializeComponent();
        }

        #endregion

        #region 可视化接口实现

        /// <summary>
        /// Derived controls override this to report their own type; the base reports Common.
        /// </summary>
        [Browsable(false)]
        public virtual UserControlType ControlType
        {
            get { return UserControlType.Common; }
        }

        /// <summary>
        /// The name the sign-in screens override (UcSelectSignInSpot); it reports ControlType unless overridden.
        /// </summary>
        [Browsable(false)]
        public virtual UserControlType UserControlType
        {
            get { return ControlType; }
        }

        /// <summary>
        /// Always reads null, and any assignment clears the base active control, so focus is never
        /// tracked through this property.
        /// </summary>
        public new Control ActiveControl
        {
            get { return null; }
            set { base.ActiveControl = null; }
        }

        private IContainerView _ownerContainer;

        /// <summary>
        /// The host form (IContainerView); once hosted, a screen that has closed itself (e.g. in a save's Completed handler)
        /// still reaches its last host, so the waiting layer it showed is hidden. Null before the control is ever hosted.
        /// </summary>
        protected IContainerView OwnerContainer
        {
            get { return ParentForm is IContainerView container ? _ownerContainer = container : _ownerContainer; }
        }

        /// <summary>
        /// 当前用户控件是否是当前用户区的所有者
        /// </summary>
        [Browsable(false)]
        public virtual bool IsOwner { get { return false; } }

        /// <summary>
        /// 应用皮肤
        /// </summary>
        /// <param name="skin"></param>
        public virtual void ApplySkin(SkinInfo skin)
        {

        }

        /// <summary>
        /// 用户控件加载时，将会使用皮肤所给
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcBase_Load(object sender, EventArgs e)
        {
            // 加载皮肤
            if (!DesignMode)
            {
                // Runs only at run time; in the designer the application parameters are never
                // touched.
                ApplySkin(ApplicationFramework.CurrentParameter.CurrentSkin);
            }
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="message">消息内容</param>
        /// <param name="title">消息标题</param>
        public void ShowMessage(string message, string title = "提示")
        {
            // Message, warning, error and question handling all belong to the host form; this
            // control only forwards.
            OwnerContainer.ShowMessage(message, title);
        }

        /// <summary>
        /// 显示警告
        /// </summary>
        /// <param name="warning">警告内容</param>
        /// <param name="title">警告标题</param>
        public void ShowWarning(string warning, string title = "警告")
        {
            OwnerContainer.ShowWarning(warning, title);
        }

        /// <summary>
        /// 显示错误
        /// </summary>
        /// <param name="error">错误内容</param>
        /// <param name="title">错误标题</param>
        public void ShowError(string error, string title = "错误")
        {
            OwnerContainer.ShowError(error, title);
        }

        /// <summary>
        /// 显示询问
        /// </summary>
        /// <param name="question">提示内容</param>
        /// <param name="title">提示标题</param>
        /// <returns>用户选择的结果</returns>
        public DialogResult ShowQuestion(string question, string title = "提示",
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return OwnerContainer.ShowQuestion(question, title, defaultButton);
        }

        /// <summary>
        /// Each call runs the action synchronously on this control's UI thread through Invoke. The
        /// caller blocks until it finishes, and the control's handle must already exist.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Action<Action> UiInvoke
        {
            get
            {
                return invoke =>
                    {
                        Invoke(invoke);
                    };
            }
        }

        /// <summary>
        /// 显示等待进度条
        /// </summary>
        /// <param name="waitingMessage">等待进度的提示</param>
        public void ShowWaiting()
        {
            // The waiting indicator is shown and hidden by the host; pair each call with
            // HideWaiting.
            OwnerContainer.ShowWaiting();
        }

        public bool HasWaitLayer()
        {
            return OwnerContainer.HasWaitLayer();
        }

        /// <summary>
        /// A screen hosted in a dialog that is no IContainerView (e.g. UcSpotGroupView in FrmSelectApplySpots) shows no progress.
        /// </summary>
        public void ShowProgress(int progress, string useState = "", bool showInWaitingLayer = true)
        {
            OwnerContainer?.ShowProgress(progress, useState, showInWaitingLayer);
        }

        public void HideProgress()
        {
            OwnerContainer.HideProgress();
        }

        private ToolTip _defaultToolTip;

        /// <summary>
        /// 默认的 ToolTip 控件（首次使用时创建）
        /// </summary>
        [Browsable(false)]
        public ToolTip DefaultToolTip
        {
            get { return _defaultToolTip ?? (_defaultToolTip = new ToolTip()); }
        }

        /// <summary>
        /// 隐藏等待进度条
        /// </summary>
        public void HideWaiting()
        {
            OwnerContainer.HideWaiting();
        }

        /// <summary>
        /// 处理一个异常
        /// </summary>
        /// <param name="ex">发生的异常</param>
        public void HandleException(Exception ex)
        {
            OwnerContainer.HandleException(ex);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UcBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UcBase";
            this.Load += new System.EventHandler(this.UcBase_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
