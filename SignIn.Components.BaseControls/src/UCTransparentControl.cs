/*
 * Base control that paints its whole surface in BackColor combined with an adjustable alpha, so
 * derived overlays can look semi-transparent. Setting Alpha checks the range and triggers a
 * repaint. OnPaint then fills the client area with that colour before the base painting runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 支持透明色（带背景色）的基础控件
    /// </summary>
    public class UcTransparentControl : UserControl
    {
        IContainer components = null;
        /// <summary>
        /// Defaults to 255, fully opaque, until a derived designer sets it; both overlays use 204.
        /// </summary>
        private int _alpha = 255;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UcTransparentControl()
        {
            InitializeComponent();
            // With Opaque and UserPaint set, the system does not erase the background, so OnPaint
            // is the only code that fills it.
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.Opaque
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint, true);
            CreateControl();
        }

        /// <summary>
        /// 透明度
        /// </summary>
        [DisplayName("透明度(0-255)")]
        public int Alpha
        {
            get { return _alpha; }
            set
            {
                // Color.FromArgb rejects alpha outside 0-255, so this check makes a bad value fail
                // when it is assigned rather than later during painting.
                if (value < 0 || value > 255)
                {
                    throw new System.ArgumentOutOfRangeException("value");
                }
                _alpha = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 重写基类方法
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                paras.ExStyle |= 0x00000020;
                return paras;
            }
        }

        /// <summary>
        /// 重写基类方法
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // For example, Alpha 204 with a black BackColor gives ARGB (204, 0, 0, 0), which is
            // about 80 percent opaque.
            Color newcolor = Color.FromArgb(_alpha, this.BackColor);
            Pen pen = new Pen(newcolor, 1);
            SolidBrush brush = new SolidBrush(newcolor);
            pe.Graphics.DrawRectangle(pen, 0, 0, this.Width, this.Height);
            pe.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
            base.OnPaint(pe);
        }

        /// <summary>
        /// 重写基类方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
