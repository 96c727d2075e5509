using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 圆角无边框窗体（对话框的基类）。
    /// </summary>
    public class RoundForm : Form
    {
        private const int Radius = 6;

        public RoundForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// 显示进度（由需要显示进度的子窗体重写）
        /// </summary>
        public virtual void ShowProgress(int progress, string useState = "")
        {
        }

        /// <summary>
        /// 显示提示（子窗体共用）
        /// </summary>
        public void ShowMessage(string message, string title = "提示")
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示错误（子窗体共用）
        /// </summary>
        public void ShowError(string error, string title = "错误")
        {
            MessageBox.Show(this, error, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Only a borderless form is cut to rounded corners; a framed one keeps its frame.
            if (FormBorderStyle != FormBorderStyle.None || Width <= 2 * Radius || Height <= 2 * Radius)
            {
                return;
            }
            using (var path = new GraphicsPath())
            {
                int d = 2 * Radius;
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(Width - d, 0, d, d, 270, 90);
                path.AddArc(Width - d, Height - d, d, d, 0, 90);
                path.AddArc(0, Height - d, d, d, 90, 90);
                path.CloseFigure();
                Region = new Region(path);
            }
        }
    }
}
