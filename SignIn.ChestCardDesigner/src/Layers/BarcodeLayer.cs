/*
 * Image layer whose picture is a Code39 barcode of Barcode, made by BarcodeHelper at the layer's
 * pixel size. It is regenerated lazily at paint time, so the bars are drawn at the current size
 * rather than stretched.
 */
namespace SignIn.ChestCardDesigner.Layers
{
    using System.ComponentModel;
    using System.Drawing;
    using SignIn.Framework.Helper;

    /// <summary>
    /// 条形码图层：Code39 条码图片按图层大小生成。
    /// </summary>
    internal class BarcodeLayer : ImageLayer
    {
        private string _barcode = "000000";
        private Size _imageSize;

        [DisplayName("条形码内容")]
        public string Barcode
        {
            get { return _barcode; }
            set
            {
                _barcode = value;
                // Clearing Image makes the next PaintImage rebuild the barcode from the new text.
                this.Image = null;
            }
        }

        protected override void PaintImage(Graphics g)
        {
            var rect = this.BaseRectangle;
            // Rebuilt when missing or when the layer was resized since it was made.
            if (rect.Width > 0 && rect.Height > 0 && (this.Image == null || _imageSize != rect.Size))
            {
                this.Image = BarcodeHelper.Create39Code(this.Barcode, rect.Width, rect.Height);
                _imageSize = rect.Size;
            }
            base.PaintImage(g);
        }
    }
}
