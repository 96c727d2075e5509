using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SignIn.Controls.UserRegion
{
    /// <summary>
    /// 含有横向分割线的控件
    /// </summary>
    public partial class HorizontalLine : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HorizontalLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 控件的大小（以像素为单位）
        /// </summary>
        [Category("布局"),
        Description("控件的大小（以像素为单位）。")]
        public new System.Drawing.Size Size
        {
            get { return base.Size; }
            // BoundsSpecified.Size changes only width and height and keeps the current location.
            set { SetBounds(Location.X, Location.Y, value.Width, value.Height, BoundsSpecified.Size); }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            // The assigned value is ignored, so the background is always transparent.
            set { base.BackColor = Color.Transparent; }
        }

        private Color _lineColor;

        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rectangle = ClientRectangle;
            // The line runs across the client area one pixel below its top, so a partial
            // repaint draws it at the same fixed position.
            Point startPoint = new Point(rectangle.Location.X, rectangle.Location.Y + 1);
            Point endPoint = new Point(rectangle.Location.X + rectangle.Width, rectangle.Location.Y + 1);
            // The line color is fixed and reset on every paint, so it cannot be changed from
            // outside.
            _lineColor = Color.FromArgb(164, 179, 220);
            Pen pen = new Pen(new SolidBrush(_lineColor), 1.5F);
            // 画横线
            g.DrawLine(pen, startPoint, endPoint);
            pen.Dispose();
        }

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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
