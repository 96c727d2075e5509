/*
 * Panel that paints its own one-pixel border through UIHelper.DrawDefaultBorder after normal
 * painting, and during background painting can draw an image into a chosen rectangle. The setters
 * for border style, border colour, image and rectangle each call Invalidate, so a change repaints
 * at once. BorderType has no such setter, so a new value only shows at the next repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Framework.Helper;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 支持边框的Panel
    /// </summary>
    public class AutoDrawBorderPanel : Panel
    {
        private Image _viewImage;
        private Rectangle _viewImageRectangle;
        private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;
        private Color _borderColor = Color.FromArgb(227, 227, 227);

        public AutoDrawBorderPanel()
        {
            // Turns off the native Panel border so that only the border drawn in OnPaint appears.
            base.BorderStyle = BorderStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after base painting so the border lies on top of the panel's content, always
            // one pixel wide.
            UIHelper.DrawDefaultBorder(this, BorderType, BorderColor, 1, AutoDrawBorderStyle);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (ViewImage != null)
            {
                // The rectangle starts empty, so setting an image alone shows nothing until
                // ViewImageRectangle is also set.
                if (!this.ViewImageRectangle.IsEmpty)
                {
                    // The white fill goes first, so transparent parts of the image show white
                    // instead of the panel background.
                    e.Graphics.FillRectangle(Brushes.White, this.ViewImageRectangle);
                    e.Graphics.DrawImage(this.ViewImage, this.ViewImageRectangle);
                }

            }
        }

        [DefaultValue(BorderType.None)]
        public BorderType BorderType { get; set; }

        /// <summary>
        /// Hides the inherited property from the designer; the drawn border is controlled by
        /// BorderType, BorderColor and AutoDrawBorderStyle instead.
        /// </summary>
        [Browsable(false)]
        public new BorderStyle BorderStyle { get; set; }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public ButtonBorderStyle AutoDrawBorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 界面显示的图片
        /// </summary>
        public Image ViewImage
        {
            get { return _viewImage; }
            set
            {
                _viewImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 显示图片的区域
        /// </summary>
        public Rectangle ViewImageRectangle
        {
            get { return _viewImageRectangle; }
            set
            {
                _viewImageRectangle = value;
                Invalidate();
            }
        }
    }
}
