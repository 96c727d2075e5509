/*
 * Converts between the designer's Canvas and layers and the saved ChestCardCanvas and
 * ChestCardLayer form. Loading maps remote image paths to files under a local base folder and
 * keeps the source style in Canvas.Tag. Saving reads the canvas and layer Tags back, so unchanged
 * images keep their remote paths. The event id, version and AI file path also survive the round
 * trip. Layer positions are converted from pixels to millimetres on save.
 */
namespace SignIn.ChestCardDesigner.Layers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using SignIn.Entity;
    using SignIn.Entity.ChestCardDesign;
    using SignIn.Framework.Constants;
    using SignIn.Framework.Helper;

    /// <summary>
    /// 设计器画布（Canvas、图层，像素）与胸卡样式实体（ChestCardCanvas、ChestCardLayer，毫米）之间的转换。
    /// 实体即 ChestCardCoverGenerator / ChestCardDesignExt 打印与生成封面所用的格式。
    /// </summary>
    internal static class CanvasConverter
    {
        /// <summary>新字段图层的默认字体（与 FontHelper 的缺省字体相同）</summary>
        private static readonly Font DefaultFont = new Font("微软雅黑", 13f, GraphicsUnit.Pixel);

        /// <summary>
        /// 由胸卡样式生成画布；以 RemoteImageFileHeader 开头的背景路径放在 designImageBasePath 下。
        /// </summary>
        public static Canvas ConvertFromChestCardStyle(ChestCardCanvas style, string designImageBasePath)
        {
            // A null style is rejected at once.
            if (style == null) throw new ArgumentNullException(nameof(style));
            // These setters run in the initializer before anyone can subscribe, so their
            // CanvasChanged calls reach nobody. The int casts drop any fraction of the size.
            var canvas = new Canvas
            {
                Size = new Size((int)style.Width, (int)style.Height),
                BackgroundImagePath = ToLocalPath(style.LocalBackgroundImagePath, designImageBasePath),
                ShowBackgroundImage = style.ShowBackgroundImage,
                Tag = style
            };
            // A style without a layer list gives an empty canvas.
            if (style.Layers != null)
            {
                foreach (var field in style.Layers)
                {
                    // Layers are added in the style's order, which becomes the drawing order.
                    canvas.AddLayer(LayerFactory.CreateLayer(field, designImageBasePath));
                }
            }
            return canvas;
        }

        /// <summary>
        /// 由画布生成胸卡样式。位置与大小换算为毫米；未改动的图片保留原来的（远程）路径。
        /// </summary>
        public static ChestCardCanvas ConvertToChestCardStyle(Canvas canvas)
        {
            if (canvas == null) throw new ArgumentNullException(nameof(canvas));
            // Holds the style the canvas was loaded from. A canvas built otherwise has no such
            // style, so the event id and version become 0 and no AI path is kept.
            var source = canvas.Tag as ChestCardCanvas;
            string backgroundImagePath = KeepRemotePath(source != null ? source.LocalBackgroundImagePath : null, canvas.BackgroundImagePath);
            // Type is 1 for a card wider than tall and 2 otherwise, so a square 100 × 100 card
            // counts as 2. The pixel sizes are derived from the millimetre size by UIHelper.
            return new ChestCardCanvas
            {
                Width = canvas.Size.Width,
                Height = canvas.Size.Height,
                PiexWidth = UIHelper.MillimetersToPixel(canvas.Size.Width),
                PiexHeight = UIHelper.MillimetersToPixel(canvas.Size.Height),
                Type = canvas.Size.Width > canvas.Size.Height ? 1 : 2,
                LocalBackgroundImagePath = backgroundImagePath,
                ShowBackgroundImage = canvas.ShowBackgroundImage,
                Layers = canvas.Layers.Select(ConvertToChestCardLayer).ToList(),
                EventId = source != null ? source.EventId : 0L,
                Version = source != null ? source.Version : 0,
                AiFilePath = source != null ? source.AiFilePath : null
            };
        }

        /// <summary>
        /// 由参会人字段生成新图层的样式（位置与大小由调用方设置）。
        /// </summary>
        public static ChestCardLayer ConvertFromJoinField(CLEventUserJoinField field)
        {
            // A null field is rejected at once.
            if (field == null) throw new ArgumentNullException(nameof(field));
            // Image fields get empty text because they show a picture; other fields show their
            // display name. The font is the default font as an invariant string, with black text
            // aligned middle-left.
            return new ChestCardLayer
            {
                Name = field.FieldName,
                Text = IsImageField(field.FieldName) ? "" : field.DisplayName,
                Font = new FontConverter().ConvertToInvariantString(DefaultFont),
                ForeColorArgb = Color.Black.ToArgb(),
                TextAlign = (int)ContentAlignment.MiddleLeft
            };
        }

        private static ChestCardLayer ConvertToChestCardLayer(LayerBase layer)
        {
            // Left and Top are converted from pixels to millimetres.
            var result = new ChestCardLayer
            {
                Name = layer.Name,
                Left = UIHelper.PixelToMillimeters(layer.Location.X),
                Top = UIHelper.PixelToMillimeters(layer.Location.Y),
                Width = layer.Size.Width,
                Height = layer.Size.Height
            };
            // Each type check below is independent, so a layer matching several checks collects
            // each matching part. A BarcodeLayer, for example, is also a RotationRectangleLayer
            // through ImageLayer, so it gets its rotation saved too.
            var rotateLayer = layer as RotationRectangleLayer;
            if (rotateLayer != null)
            {
                result.Rotate = (int)rotateLayer.RotationAngle;
            }
            var textLayer = layer as TextLayer;
            if (textLayer != null)
            {
                result.Text = textLayer.Text;
                result.Font = new FontConverter().ConvertToInvariantString(textLayer.Font);
                result.ForeColorArgb = textLayer.ForeColor.ToArgb();
                result.TextAlign = (int)textLayer.Alignment;
                result.IsAutoFontSize = textLayer.IsAutoFontSize;
            }
            var qrCodeLayer = layer as QrCodeLayer;
            if (qrCodeLayer != null)
            {
                result.Text = qrCodeLayer.QrCode;
                result.EnableExtendUrl = qrCodeLayer.EnableExtendUrl;
                result.ExtendUrl = qrCodeLayer.ExtendUrl;
            }
            var barcodeLayer = layer as BarcodeLayer;
            if (barcodeLayer != null)
            {
                result.Text = barcodeLayer.Barcode;
            }
            // QR code and barcode layers are left out here because their content was already saved
            // as Text above.
            var imageLayer = layer as ImageLayer;
            if (imageLayer != null && qrCodeLayer == null && barcodeLayer == null)
            {
                // When the layer came from a style, its Tag holds the source ChestCardLayer, whose
                // remote path is kept if the image was not replaced.
                var source = layer.Tag as ChestCardLayer;
                result.ImagePath = KeepRemotePath(source != null ? source.ImagePath : null, imageLayer.ImageLocation);
            }
            return result;
        }

        private static bool IsImageField(string fieldName)
        {
            // Names are matched exactly and case-sensitively.
            return fieldName == CLEventUserJoinField.CodeImageField.FieldName ||
                   fieldName == CLEventUserJoinField.CardImageField.FieldName ||
                   fieldName == CLEventUserJoinField.BarCodeImageField.FieldName ||
                   fieldName == CLEventUserJoinField.CustomImageField.FieldName ||
                   fieldName == CLEventUserJoinField.SignImagePathField.FieldName ||
                   fieldName == "EventUserJoinImage";
        }

        /// <summary>Same mapping as LayerFactory uses for image layers.</summary>
        private static string ToLocalPath(string path, string designImageBasePath)
        {
            // For example, if /img/a.png starts with the remote header and the base is C:\d/, the
            // result is C:\d\img\a.png. The base loses its trailing slash, the path its leading
            // slash, and the remaining slashes become backslashes.
            if (!string.IsNullOrEmpty(path) && path.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase))
            {
                return Path.Combine((designImageBasePath ?? "").TrimEnd('/'), path.TrimStart('/').Replace("/", "\\"));
            }
            // Local paths pass through unchanged; null becomes empty.
            return path ?? "";
        }

        /// <summary>
        /// LayerFactory and ConvertFromChestCardStyle map a remote path to a local file; while that file is still the one
        /// used, the saved form keeps the remote path.
        /// </summary>
        private static string KeepRemotePath(string sourcePath, string localPath)
        {
            // Repeats ToLocalPath's conversion: if the local path still ends with the converted
            // remote path, case-insensitively, the image was not replaced. Example: source
            // /img/a.png and local C:\d\img\a.png match, so /img/a.png is saved. A newly picked
            // C:\pics\b.png does not match, so it is saved as it is.
            if (!string.IsNullOrEmpty(sourcePath) && !string.IsNullOrEmpty(localPath) &&
                sourcePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase) &&
                localPath.EndsWith(sourcePath.TrimStart('/').Replace("/", "\\"), StringComparison.OrdinalIgnoreCase))
            {
                return sourcePath;
            }
            return localPath;
        }
    }
}
