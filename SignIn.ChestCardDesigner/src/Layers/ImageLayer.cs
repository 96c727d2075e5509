/*
 * Draws a picture stretched into the layer's canvas rectangle, rotated with the layer. The picture
 * is set directly or loaded lazily from ImageLocation; setting ImageLocation drops the loaded one
 * so the next read reloads it. PaintImage is virtual, so a subclass such as BarcodeLayer can
 * prepare the image before this class draws it.
 */
namespace SignIn.ChestCardDesigner.Layers
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using SignIn.Common;

    /// <summary>
    /// 图片图层：显示 Image，或按 ImageLocation 读取的图片，拉伸到图层矩形内，可旋转。
    /// </summary>
    internal class ImageLayer : RotationRectangleLayer
    {
        private Image _image;
        private string _imageLocation;

        [DisplayName("图片")]
        public Image Image
        {
            get
            {
                if (_image == null && !string.IsNullOrEmpty(_imageLocation))
                {
                    // A failed load leaves _image null, so the next read tries again.
                    ImageHelper.SafeLoadImage(_imageLocation, out _image);
                }
                return _image;
            }
            set { _image = value; }
        }

        [DisplayName("图片路径")]
        public string ImageLocation
        {
            get { return _imageLocation; }
            set
            {
                _imageLocation = value;
                _image = null;
            }
        }

        /// <summary>
        /// The image goes over the background and under the border and selection marks.
        /// </summary>
        protected override void PaintBackground(Graphics g)
        {
            base.PaintBackground(g);
            this.PaintImage(g);
        }

        protected virtual void PaintImage(Graphics g)
        {
            var image = this.Image;
            if (image == null)
            {
                return;
            }
            var tm = g.Transform;
            try
            {
                // Only a positive angle adds a rotation, about the layer's centre. The previous
                // transform is restored in finally even if drawing throws.
                if ((int)this.RotationAngle > 0)
                {
                    using (var mat = new Matrix())
                    {
                        mat.RotateAt((int)this.RotationAngle, this.GetRotateCenterPoint(this.BaseRectangle), MatrixOrder.Append);
                        g.Transform = mat;
                    }
                }
                g.DrawImage(image, this.GetOwnerCanvasRectangle(this.BaseRectangle));
            }
            finally
            {
                g.Transform = tm;
            }
        }
    }
}
