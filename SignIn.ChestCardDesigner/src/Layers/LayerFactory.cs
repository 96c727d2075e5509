/*
 * Builds the editor layer for one saved chest-card field record, picking the layer type from the
 * record's Name: QR code, barcode, image, free text or, for any other name, a text layer bound to
 * that field. After the type-specific setup it applies common border, position, size and name
 * settings. It keeps the source record in Tag.
 */
namespace SignIn.ChestCardDesigner.Layers
{
    using System;
    using System.Drawing;
    using System.IO;
    using SignIn.Entity;
    using SignIn.Entity.ChestCardDesign;
    using SignIn.Framework.Constants;
    using SignIn.Framework.Helper;

    public static class LayerFactory
    {
        internal static LayerBase CreateLayer(ChestCardLayer field, string designImageBasePath = "")
        {
            // Only a null record throws (ArgumentNullException). Any other input yields a layer,
            // because names that match no branch fall through to FieldTextLayer.
            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }

            LayerBase layerBase = null;

            if (field.Name== CLEventUserJoinField.CodeImageField.FieldName || field.Name == CLEventUserJoinField.CardImageField.FieldName)
            {
                // A null or empty Text is replaced by the placeholder 12345678.
                string code = string.IsNullOrEmpty(field.Text) ? "12345678" : field.Text;
                // Initializer order matters here. QrCode is set first, and its setter builds an
                // image from the extension settings as they are at that moment. Setting ExtendUrl
                // afterwards clears that image, so the picture is rebuilt at paint time with the
                // final settings. QrCodeLayer discards the rotation passed in and always reports
                // None.
                layerBase = new QrCodeLayer
                {
                    RotationAngle = (RotationAngleType)(int)field.Rotate,
                    QrCode = code,
                    EnableExtendUrl = field.EnableExtendUrl,
                    ExtendUrl = field.ExtendUrl
                };
            }
            else if (field.Name == CLEventUserJoinField.BarCodeImageField.FieldName)
            {
                layerBase = new BarcodeLayer
                {
                    RotationAngle = (RotationAngleType)(int)field.Rotate,
                    Barcode = string.IsNullOrEmpty(field.Text) ? "12345678" : field.Text
                };
            }
            else if (field.Name == "EventUserJoinImage" || 
                     field.Name == CLEventUserJoinField.CustomImageField.FieldName || 
                     field.Name == CLEventUserJoinField.SignImagePathField.FieldName)
            {
                layerBase = new ImageLayer
                {
                    RotationAngle = (RotationAngleType)(int)field.Rotate
                };
                var imageLayer = (ImageLayer)layerBase;
                // The two literal names get bundled placeholder images and never load from
                // ImagePath.
                if (field.Name == "EventUserJoinImage")
                {
                    imageLayer.Image = Properties.Resources.Icon_DefaultIamge;
                }
                else if (field.Name == "SignImagePath")
                {
                    imageLayer.Image = Properties.Resources.sign_unsignimg;
                }
                else if (!string.IsNullOrEmpty(field.ImagePath) && field.ImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase))
                {
                    imageLayer.ImageLocation = Path.Combine(designImageBasePath.TrimEnd('/'), field.ImagePath.TrimStart('/').Replace("/", "\\"));
                }
                else
                {
                    imageLayer.ImageLocation = field.ImagePath;
                }
            }
            else if (field.Name == CLEventUserJoinField.CustomTextField.FieldName)
            {
                layerBase = new TextLayer
                {
                    Text = field.Text,
                    Font = FontHelper.GetFontByName(field.Font),
                    ForeColor = Color.FromArgb(field.ForeColorArgb),
                    RotationAngle = (RotationAngleType)(int)field.Rotate,
                    Alignment = field.GetContentAlignment(),
                    IsAutoFontSize = field.IsAutoFontSize
                };
            }
            else
            {
                layerBase = new FieldTextLayer(field.Name, field.Text)
                {
                    Font = FontHelper.GetFontByName(field.Font),
                    ForeColor = Color.FromArgb(field.ForeColorArgb),
                    RotationAngle = (RotationAngleType)(int)field.Rotate,
                    Alignment = field.GetContentAlignment(),
                    IsAutoFontSize = field.IsAutoFontSize
                };
            }

            // These settings run after every branch. BorderSize 0 makes RectangleLayer.Paint skip
            // the border line, although BorderColor must still be a non-transparent color to pass
            // its setter check.
            layerBase.BorderColor = Color.FromArgb(55, 189, 156);
            layerBase.BorderSize = 0;
            // Left and Top are in millimeters and are converted to pixels here. Size is passed in
            // millimeters, the unit the Size property takes, and RectangleLayer converts it to
            // pixels itself.
            layerBase.Location = new Point(UIHelper.MillimetersToPixel(field.Left), UIHelper.MillimetersToPixel(field.Top));
            layerBase.Size = new SizeF((float)field.Width, (float)field.Height);
            layerBase.Name = field.Name;
            layerBase.Tag = field;

            return layerBase;
        }
    }
}
