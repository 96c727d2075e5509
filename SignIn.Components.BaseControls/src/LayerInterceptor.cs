/*
 * Makes a given form the FrmProgress.InterceptorForm for as long as that form lives, and puts back
 * the value it replaced once the form is disposed.
 */
using System;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 负责处理遮罩层
    /// </summary>
    public class LayerInterceptor
    {
        private readonly Form _oldInterceptorForm;
        private readonly Form _newInterceptorForm;
        /// <summary>
        /// 构造<see cref="LayerInterceptor"/>对象
        /// </summary>
        /// <param name="interceptorForm">遮罩层</param>
        public LayerInterceptor(Form interceptorForm)
        {
            // A form that is already disposed is rejected with the same exception as null. Its
            // Disposed event would not fire again to restore the previous value.
            if (interceptorForm == null || interceptorForm.IsDisposed)
            {
                throw new ArgumentNullException("interceptorForm");
            }
            _oldInterceptorForm = FrmProgress.InterceptorForm;
            _newInterceptorForm = interceptorForm;
            // Each instance restores the value it saw when created. With nested interceptors A
            // then B, disposing B and then A returns to the original form.
            _newInterceptorForm.Disposed += _newInterceptorForm_Disposed;
            FrmProgress.InterceptorForm = _newInterceptorForm;
        }

        void _newInterceptorForm_Disposed(object sender, EventArgs e)
        {
            FrmProgress.InterceptorForm = _oldInterceptorForm;
        }
    }
}
