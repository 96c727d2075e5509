/*
 * Shows a modal form over a translucent, borderless mask window that covers the parent, and keeps
 * track of which masks are open. ShowAnyForm creates the mask with the dialog as its OwnerForm and
 * places it over InterceptorForm or the parent. It then shows the dialog modally with the mask as
 * its owner. Closing the dialog closes the mask. Each mask enters the static Counter on load and
 * leaves it on closing, which is what HasLayer reads.
 */
using SignIn.Framework.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 未控制复杂窗体由不需要等待而出现闪的情况。
    /// 断言：窗体的大小尽量不进行改变（普通窗体）
    /// </summary>
    public partial class FrmProgress : Form
    {
       
        /// <summary>
        /// 当前对象的标识（用于加载后的登记）
        /// </summary>
        public Guid Id { get; private set; }
        /// <summary>
        /// 当前遮罩进度条窗体所自动出现的父窗体。使用函数trace跟踪才其最后一次存储为该窗体。
        /// </summary>
        public Form OwnerForm { get; private set; }
        /// <summary>
        /// 参考计数器（表示开启遮罩的次数和个数）
        /// </summary>
        private static readonly IDictionary<Guid, FrmProgress> Counter = new Dictionary<Guid, FrmProgress>();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ownerForm">创建当前对象窗体的上下文对象</param>
        private FrmProgress(Form ownerForm)
        {
            // The null check runs before any state is set, so no Closing handler is attached for a
            // null form.
            if (ownerForm == null)
            {
                throw new ArgumentNullException("ownerForm");
            }

            // 初始化
            Id = System.Guid.NewGuid();
            OwnerForm = ownerForm;
            // The mask listens to the dialog it covers, not to the parent, so closing the dialog
            // also closes the mask.
            OwnerForm.Closing += new CancelEventHandler(OwnerForm_Closing);
            InitializeComponent();
        }

        /// <summary>
        /// 窗体及其所拥有的子窗体数发生改变（闭合）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OwnerForm_Closing(object sender, CancelEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 当前窗体载入后响应
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Registration happens on load rather than in the constructor, so a mask that is built
            // but never shown is not counted. The indexer overwrites an entry with a repeated Id
            // rather than throwing.
            lock (Counter)
            {
                Counter[Id] = this;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 窗体关闭时注销登记
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            lock (Counter)
            {
                // A second close finds no entry and leaves the dictionary unchanged.
                if (Counter.ContainsKey(Id))
                {
                    Counter.Remove(Id);
                }
            }
        }

        /// <summary>
        /// 任意窗体载入之前出现的带遮罩的模式层。请调用阻塞线程的函数进行调用。否则，建议调用带返回值的函数替代调用。
        /// </summary>
        /// <param name="ownerForm">当前进入阻塞方法的父窗体</param>
        /// <param name="form">拟开启的模式窗体</param>
        /// <param name="notShowOwnerFormResult">在返回结果和参数所传结果相同时，将不显式调用父窗体的显示方法。（忽略时该参数为错误的）</param>
        /// <returns></returns>
        public static DialogResult ShowAnyForm(Form ownerForm,
            Form form,
            DialogResult notShowOwnerFormResult = DialogResult.None)
        {

            FrmProgress progress = new FrmProgress(form);
            // When set, InterceptorForm supplies the size and position that the mask copies, while
            // ownerForm stays the mask's owner.
            Form interceptor = InterceptorForm ?? ownerForm;

            // 扣住拥有此窗体的父窗体
            if (interceptor != null)
            {
                progress.Width = interceptor.Width;
                progress.Height = interceptor.Height;
                progress.Show(ownerForm);
                progress.SetDesktopLocation(interceptor.DesktopLocation.X, interceptor.DesktopLocation.Y);
            }
            else
            {
                progress.Show();
            }

            // 阻塞，将模式层依附在自己身上
            DialogResult result = form.ShowDialog(progress);
            // Mono ignores the Close that the dialog's Closing handler asks of its (then disabled) owner: close the mask here.
            if (!progress.IsDisposed) progress.Close();
            // With the default None, the parent is always restored. Otherwise it is skipped only
            // when the results match: passing Cancel and getting Cancel skips it, while getting OK
            // restores it.
            if ((notShowOwnerFormResult == DialogResult.None) || (notShowOwnerFormResult != result))
            {
                if (ownerForm != null)
                {
                    try
                    {
                        Win32Methods.ShowWindowByHandle(ownerForm.Handle);
                    }
                    catch (ObjectDisposedException)
                    {
                        // 父窗体要是关掉了，就不恢复。
                    }

                }
            }

            // 返回结果
            return result;
        }

        /// <summary>
        /// 使用开启的窗体的dialog层，默认使用父窗体的上下文。
        /// </summary>
        internal static Form InterceptorForm { get; set; }

        /// <summary>
        /// 获取当前是否存在遮罩层
        /// </summary>
        public static bool HasLayer
        {
            get
            {
                lock (Counter)
                {
                    // True while at least one mask has loaded and has not yet begun closing.
                    return Counter.Any();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProgress";
            this.Opacity = 0.4D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmProgress";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
