/*
 * An image layer whose picture is a QR code generated from its content, with the option of
 * wrapping that content in an extension URL. Setting QrCode regenerates the image straight away,
 * and changing the extension settings discards it. PaintImage rebuilds the image whenever it is
 * null, and rotation is held at none.
 */
using System.ComponentModel;
using System.Drawing;
using SignIn.Framework.Helper;

namespace SignIn.ChestCardDesigner.Layers
{

    internal class QrCodeLayer : ImageLayer
    {
        private bool _enableExtendUrl;

        private string _qrCode = "000000";

        private string _extendUrl = "";

        public QrCodeLayer()
        {
           
        }

        [DisplayName("二维码内容")]
        public string QrCode
        {
            get
            {
                return this._qrCode;
            }
            set
            {
                this._qrCode = value;
                // The image is built from whatever EnableExtendUrl and ExtendUrl hold at this
                // moment. Changing either of them later clears the image so it is rebuilt at paint
                // time.
                this.Image = BarcodeHelper.CreateQRCode(this.GetRealQrCode(), 500, true);
            }
        }

        private string GetRealQrCode()
        {
            // The extension URL is used only when it is enabled and non-empty. Otherwise the raw
            // content is encoded.
            if (EnableExtendUrl && !string.IsNullOrEmpty(ExtendUrl))
            {
                return SignInInputHelper.FormatQrCodeExtendUrl(ExtendUrl, _qrCode);
            }
            return _qrCode;
        }

        [DisplayName("是否启用二维码扩展应用")]
        public bool EnableExtendUrl
        {
            get
            {
                return this._enableExtendUrl;
            }
            set
            {
                // Only a real change clears the cached image. ExtendUrl, by contrast, clears it on
                // every assignment.
                if(value != _enableExtendUrl)
                {
                    _enableExtendUrl = value;
                    this.Image = null;
                }
            }
        }

        [DisplayName("二维码扩展链接")]
        public string ExtendUrl
        {
            get
            {
                return this._extendUrl;
            }
            set
            {
                this._extendUrl = value;
                this.Image = null;
            }
        }
        
        [Browsable(false)]
        public override RotationAngleType RotationAngle
        {
            get
            {
                return RotationAngleType.None;
            }
            set
            {
                // The incoming value is ignored and None is always passed to the base property.
                base.RotationAngle = RotationAngleType.None;
            }
        }

        protected override void PaintImage(System.Drawing.Graphics g)
        {
            var rect = this.GetOwnerCanvasRectangle(this.Rectangle);
            // The image is drawn one pixel in from the top-left while the right and bottom edges
            // stay put. A canvas rectangle of (10,10,100,50) becomes (11,11,99,49).
            Rectangle actuaRect = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1);
            if (this.Image == null)
            {
                this.Image = BarcodeHelper.CreateQRCode(this.GetRealQrCode(), 500, true);
            }
            g.DrawImage(this.Image, actuaRect);
        }
    }
}
