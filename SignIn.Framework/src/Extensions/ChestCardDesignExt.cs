/*
 * Resolves where chest card design images live on disk and renders design canvases onto a Graphics
 * surface, either into a cover bitmap or onto a printer page. Cover requests flow from
 * GetDesignCoverImage through GenerateCoverImage and GenerateCanvasCoverImage into
 * PrintCanvasToGraphics. That method paints the background and then hands each layer to
 * PrintLayer. PrintLayer picks a QR code, card code, bar code, photo, signature, custom image or
 * text renderer, and the image renderers share PrintImage. Layer geometry is stored in millimetres
 * and converted per call by CovertMillimetersToGraphicsSize according to the Graphics page unit.
 * Paths starting with RemoteImageFileHeader are mapped under the event's design image directory,
 * and the download checks test whether those mapped files exist yet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;
using SignIn.Entity;
using System.Drawing.Printing;
using System.Linq;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.Constants;
using SignIn.Framework.Interface;
using Builtin = SignIn.Framework.Builtin;

namespace SignIn.Framework.Extensions
{
    public static class ChestCardDesignExt
    {
        /// <summary>
        /// Trims the trailing '/' from the base and the leading '/' from path, then turns '/' into
        /// '\'; for example "/a/b.png" becomes "&lt;base&gt;\a\b.png". The leading trim matters
        /// because Path.Combine returns the second argument alone when it is rooted.
        /// </summary>
        public static string GetDesignImage(this long eid, string path)
        {
            return Path.Combine(EventExt.GetEventCardDesignImageBaseDirectory(eid).TrimEnd('/'), path.TrimStart('/').Replace("/", "\\"));
        }

        /// <summary>
        /// 是否需要下载背景图片
        /// </summary>
        public static bool IsNeedDownloadCoverBackgroundImage(this Entity.ChestCardDesign.ChestCardDesign design)
        {
            // A non-null FrontStyle decides the result by itself and SideStyle is then never
            // checked. In the SideStyle branch FrontStyle is null, so
            // GetDesignCoverBackgroundImagePath resolves the side canvas.
            if (design != null)
            {
                //仅当为TkCardDesignService.GenerateDefaultDesign生成的情况下认定为远程下载图片
                if(design.FrontStyle!=null)
                    return !string.IsNullOrEmpty(design.FrontStyle.LocalBackgroundImagePath)
                           && design.FrontStyle.LocalBackgroundImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                           && !File.Exists(design.GetDesignCoverBackgroundImagePath());
                if (design.SideStyle != null)
                    return !string.IsNullOrEmpty(design.SideStyle.LocalBackgroundImagePath)
                           && design.SideStyle.LocalBackgroundImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                           && !File.Exists(design.GetDesignCoverBackgroundImagePath());
            }
            return false;
        }
        /// <summary>
        /// 获取需要下载图片的图层
        /// </summary>
        public static IList<ChestCardLayer> GetDesignNeedDownloadImageLayers(this Entity.ChestCardDesign.ChestCardDesign design)
        {
            // The returned list is never null: a null design gives an empty list. Front layers
            // come before side layers.
            List<ChestCardLayer> result = new List<ChestCardLayer>();
            if (design != null)
            {
                if (design.FrontStyle != null)
                {
                    IList<ChestCardLayer> frontResut = design.FrontStyle.GetCanvasNeedDownloadImageLayers();
                    result.AddRange(frontResut);
                }
                if (design.SideStyle != null)
                {
                    IList<ChestCardLayer> sideResult = design.SideStyle.GetCanvasNeedDownloadImageLayers();
                    result.AddRange(sideResult);
                }
            }
            return result;
        }
        /// <summary>
        /// 获取当前画布需要下载图片的图层
        /// </summary>
        public static IList<ChestCardLayer> GetCanvasNeedDownloadImageLayers(this ChestCardCanvas canvas)
        {
            List<ChestCardLayer> result = new List<ChestCardLayer>();
            if (canvas != null)
            {
                // A layer qualifies only when its ImagePath carries the RemoteImageFileHeader
                // prefix and the file it maps to under the event directory is not on disk yet.
                // Layers with plain local paths are never returned.
                var needDownloadLayers = canvas.Layers.Where(t => !string.IsNullOrEmpty(t.ImagePath) && t.ImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader,StringComparison.OrdinalIgnoreCase) && !File.Exists(GetDesignImage(canvas.EventId, t.ImagePath)));
                result.AddRange(needDownloadLayers);
            }
            return result;
        }
        /// <summary>
        /// 获取当前设计封面背景图片的磁盘绝对路径
        /// </summary>
        public static string GetDesignCoverBackgroundImagePath(this Entity.ChestCardDesign.ChestCardDesign design)
        {
            // Front takes precedence over side, and a design with neither canvas yields an empty
            // string rather than null.
            if (design == null)
                throw new ArgumentNullException("design");
            if (design.FrontStyle != null)
                return design.FrontStyle.GetCanvasCoverBackgourndImagePath();
            if (design.SideStyle != null)
                return design.SideStyle.GetCanvasCoverBackgourndImagePath();
            return "";
        }
        public static string GetCanvasCoverBackgourndImagePath(this ChestCardCanvas canvas)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (!string.IsNullOrEmpty(canvas.LocalBackgroundImagePath))
            {
                // Prefixed paths are mapped into the event design directory, while any other
                // non-empty value is returned unchanged as an existing disk path.
                if (canvas.LocalBackgroundImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase))
                {
                    return GetDesignImage(canvas.EventId, canvas.LocalBackgroundImagePath);
                }
                return canvas.LocalBackgroundImagePath;
            }
            return "";
        }

        /// <summary>
        /// The cover file is named after DesignId inside the event's cover directory; for example
        /// DesignId 42 gives "&lt;coverdir&gt;\42.jpg".
        /// </summary>
        public static string GetDesignCoverImageFilePath(this Entity.ChestCardDesign.ChestCardDesign design)
        {
            return Path.Combine(design.EventId.GetEventCardDesignCoverImageBaseDirectory(),
                string.Format("{0}.jpg", design.DesignId));
        }

        /// <summary>
        /// An existing cover file is reused as a cache. Otherwise the cover is rendered, saved as
        /// JPEG and reloaded, so the caller always receives the image read back from the file. The
        /// rendered bitmap is disposed by the using block. With autoCreate false and no file, the
        /// result is null.
        /// </summary>
        public static Image GetDesignCoverImage(this Entity.ChestCardDesign.ChestCardDesign design, bool autoCreate=true )
        {
            string imagePath = GetDesignCoverImageFilePath(design);
            if (File.Exists(imagePath))
            {
                return ImageHelper.LoadImageFromFileByReadOnly(imagePath);
            }
            if (autoCreate)
            {
                using (var image = design.GenerateCoverImage())
                {
                    image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                return ImageHelper.LoadImageFromFileByReadOnly(imagePath);
            }
            return null;
        }

        /// <summary>
        /// Only FrontStyle is rendered, so a design that has just a SideStyle throws
        /// ArgumentNullException here.
        /// </summary>
        public static Image GenerateCoverImage(this Entity.ChestCardDesign.ChestCardDesign design)
        {
            if (design == null||design.FrontStyle==null)
                throw new ArgumentNullException("design");
            return design.FrontStyle.GenerateCanvasCoverImage();
        }
        
        /// <summary>
        /// The bitmap is sized from the canvas millimetres by UIHelper.MillimetersToPixel and
        /// rendered in non-printer mode. The caller owns the returned bitmap.
        /// </summary>
        public static Image GenerateCanvasCoverImage(this ChestCardCanvas canvas)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            int width = UIHelper.MillimetersToPixel(canvas.Width);
            int height = UIHelper.MillimetersToPixel(canvas.Height);
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                canvas.PrintCanvasToGraphics(g, isPrinter: false);
            }
            return image;
        }

        /// <summary>
        /// Rendering order is a white fill, then an optional stretched background image, then the
        /// layers. The correction offsets are converted from millimetres and applied as a negative
        /// translation so the whole drawing shifts, and they are undone in finally.
        /// </summary>
        public static void PrintCanvasToGraphics(this ChestCardCanvas canvas, Graphics g,bool isPrinter, 
            CLEventUserJoin join = null,double correctPrintOffsetX = 0d, double correctPrintOffsetY = 0d,
            double? dpi=null)
        {
            double offsetX = CovertMillimetersToGraphicsSize(g, isPrinter, correctPrintOffsetX, dpi);
            double offsetY = CovertMillimetersToGraphicsSize(g, isPrinter, correctPrintOffsetY, dpi);
            try
            {
                g.TranslateTransform((float)-offsetX, (float)-offsetY);
                // The drawable area is the visible clip bounds after translation, not the canvas
                // size, and both the white fill and the background image are stretched to it.
                float drawWidth = g.VisibleClipBounds.Width;
                float drawHeight = g.VisibleClipBounds.Height;

                RectangleF canvasRect = new RectangleF(0f, 0f, drawWidth, drawHeight);

                #region 背景
                g.FillRectangle(Brushes.White, canvasRect);
                Image bgImg;
                //填入背景图片
                if (!string.IsNullOrEmpty(canvas.GetCanvasCoverBackgourndImagePath()) && canvas.ShowBackgroundImage && EventImageVisitorFactory.GetEventImageVisitor(canvas.EventId).TryGetImage(EventImageType.CardDesign, canvas.LocalBackgroundImagePath, out bgImg))
                {
                    GraphicsUnit unit = GraphicsUnit.Pixel;
                    // Requesting bounds in pixels gives the full source rectangle, so the whole
                    // image is scaled into canvasRect.
                    var srcRect = bgImg.GetBounds(ref unit);
                    g.DrawImage(bgImg, canvasRect, srcRect, unit);
                }
                #endregion

                // Layers are drawn in list order, so later layers paint over earlier ones.
                if (canvas.Layers != null && canvas.Layers.Any())
                {
                    foreach (var field in canvas.Layers)
                    {
                        PrintLayer(field, g, isPrinter, canvas.EventId, join, dpi);
                    }
                }
            }
            finally
            {
                // Adding the offsets back cancels the earlier negative translation, so the
                // caller's Graphics is left as it was even if a layer throws.
                g.TranslateTransform((float)offsetX, (float)offsetY);
            }
        }

        /// <summary>
        /// Converts millimetres into the unit of g.PageUnit; for example 25.4 mm gives 1 for Inch,
        /// 72 for Point and 300 for Document. Pixel uses the dpi override when given, otherwise
        /// g.DpiX. Any unit not listed falls through and returns mm unchanged.
        /// </summary>
        public static double CovertMillimetersToGraphicsSize(this Graphics g, bool isPrinter,
            double mm, double? dpi=null)
        {
            double result = mm;
            switch (g.PageUnit)
            {
                case GraphicsUnit.Pixel:
                    // An explicit dpi wins over the device DPI. Only the horizontal DPI is used,
                    // even for vertical sizes.
                    return dpi != null ? UIHelper.MillimetersToPixel(mm, dpi.Value) : UIHelper.MillimetersToPixel(mm, g.DpiX);
                case GraphicsUnit.Inch:
                    //英寸  1英寸=25.4毫米 
                    return mm/25.4;
                case GraphicsUnit.Point:
                    //磅  1英寸=72点 
                    return mm/25.4*72;
                case GraphicsUnit.Document:
                    //单位为300dpi，1英寸=300个图元单位
                    return mm/25.4*300;
                case GraphicsUnit.Display:
                    //自动
                    return isPrinter ? mm / 25.4 * 100 : (dpi != null ? UIHelper.MillimetersToPixel(mm, dpi.Value) : UIHelper.MillimetersToPixel(mm, g.DpiX));
                case GraphicsUnit.World:
                    //如果水平单位等于毫米（默认），则 100 个单位等于 1 米 
                    return mm/100;
                case GraphicsUnit.Millimeter:
                    return mm;
            }
            return result;
        }

        /// <summary>
        /// Dispatches on the layer Name. QR, bar code, photo and signature layers draw in preview
        /// (join null), or when an authorizer exists and allows the field; with a join but no
        /// authorizer they are skipped. Card image layers always draw. Every unmatched name is
        /// rendered as text.
        /// </summary>
        public static void PrintLayer(this ChestCardLayer field, Graphics g , bool isPrinter,long eid, CLEventUserJoin join=null, double? dpi = null)
        {
            if (field.Name == CLEventUserJoinField.CodeImageField.FieldName)
            {
                // Both the QR and bar code layers are checked against the "SignInCode" field,
                // because both encode the sign-in code rather than their own layer name.
                if (join == null || (ApplicationFramework.EventFieldAuthorizer != null && ApplicationFramework.EventFieldAuthorizer.FieldCanShow("SignInCode")))
                {
                    PrintCodeImage(field, g, isPrinter, join, dpi);
                }
            }
            else if (field.Name == CLEventUserJoinField.CardImageField.FieldName)
            {
                PrintCardImage(field, g, isPrinter, join, dpi);
            }
            else if (field.Name == CLEventUserJoinField.BarCodeImageField.FieldName)
            {
                if (join == null || (ApplicationFramework.EventFieldAuthorizer != null && ApplicationFramework.EventFieldAuthorizer.FieldCanShow("SignInCode")))
                {
                    PrintBarCode(field, g, isPrinter, join, dpi);
                }
            }
            else if (field.Name == "EventUserJoinImage")
            {
                if (join == null || (ApplicationFramework.EventFieldAuthorizer != null && ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field.Name)))
                {
                    PrintJoinImage(field, g, isPrinter, join, dpi);
                }
            }
            else if (field.Name == "SignImagePath")
            {
                if (join == null || (ApplicationFramework.EventFieldAuthorizer != null && ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field.Name)))
                {
                    PrintJoinSignImage(field, g, isPrinter, join, dpi);
                }
            }
            else if (field.Name == CLEventUserJoinField.CustomImageField.FieldName)
            {
                // An empty ImagePath or an image that fails to load leaves the layer blank.
                // Prefixed paths are mapped into the event directory first.
                if (!string.IsNullOrEmpty(field.ImagePath))
                {
                    Image img;
                    if (ImageHelper.SafeLoadImage(
                        field.ImagePath.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.OrdinalIgnoreCase)
                            ? GetDesignImage(eid, field.ImagePath)
                            : field.ImagePath, out img))
                    {
                        PrintImage(field, g, isPrinter, img, dpi);
                    }
                }
            }
            else
            {
                PrintJoinInfo(field, g, isPrinter, join, dpi);
            }
        }

        /// <summary>
        /// Converts the layer box to graphics units. A null image draws nothing. The transform is
        /// saved and restored in finally so a rotation never carries over to later layers.
        /// </summary>
        private static void PrintImage(ChestCardLayer field, Graphics g, bool isPrinter,Image img, double? dpi = null)
        {
            double drawLayerWidth = CovertMillimetersToGraphicsSize(g, isPrinter, field.Width, dpi);
            double drawLayerHeight = CovertMillimetersToGraphicsSize(g, isPrinter, field.Height, dpi);
            double drawLayerLeft = CovertMillimetersToGraphicsSize(g, isPrinter, field.Left, dpi);
            double drawLayerTop = CovertMillimetersToGraphicsSize(g, isPrinter, field.Top, dpi);

            if (img != null)
            {
                var old = g.Transform;
                try
                {
                    RectangleF layerRect = new RectangleF((float)drawLayerLeft, (float)drawLayerTop, (float)drawLayerWidth, (float)drawLayerHeight);
                    // Only positive angles rotate, and the angle is truncated to whole degrees.
                    // The rotation is combined with the current transform.
                    if (field.Rotate > 0)
                    {
                        // The rotation centre is the layer centre in page coordinates. Prepend
                        // applies the rotation before the existing transform, which includes the
                        // offset translation.
                        PointF center = new PointF(layerRect.X + layerRect.Width / 2f, layerRect.Y + layerRect.Height / 2f);
                        System.Drawing.Drawing2D.Matrix mt =
                            g.Transform;
                        mt.RotateAt((int)field.Rotate, center,
                            System.Drawing.Drawing2D.MatrixOrder.Prepend);
                        g.Transform = mt;
                    }
                    // Insets the top and left edges by one unit while keeping the right and bottom
                    // edges; a box of (10,20,100,50) becomes (11,21,99,49).
                    var sizeDraw = new RectangleF(layerRect.X + 1, layerRect.Y + 1, layerRect.Width - 1, layerRect.Height - 1);
                    g.DrawImage(img, sizeDraw);
                }
                finally
                {
                    g.Transform = old;
                }
            }
        }
        private static void PrintCodeImage(ChestCardLayer field,Graphics graphics, bool isPrinter,
            CLEventUserJoin join = null,double? dpi = null)
        {
            // Preview uses DefaultSignInCode. When an extension URL is enabled and non-empty, the
            // code is embedded into it. The QR bitmap is generated at 500 and then scaled into the
            // layer box by PrintImage.
            string code = join != null ? join.SignInCode : Builtin.DefaultValueConstants.DefaultSignInCode;
            if (field.EnableExtendUrl && !string.IsNullOrEmpty(field.ExtendUrl))
            {
                code = SignInInputHelper.FormatQrCodeExtendUrl(field.ExtendUrl, code);
            }
            Bitmap img = BarcodeHelper.CreateQRCode(code, 500, true);
            PrintImage(field, graphics, isPrinter, img, dpi);
        }
        private static void PrintCardImage(ChestCardLayer field, Graphics graphics, bool isPrinter,
            CLEventUserJoin join = null, double? dpi = null)
        {
            double width = CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Width, dpi);
            double height = CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Height, dpi);
            // The card code is always rendered as a 500 by 500 bitmap and scaled into the layer.
            // EventJoinExample stands in for the join in preview.
            int size = 500;
            //crrCardCode 不能直接用来Bitmap.Save 因为里面文字没有的问题
            Bitmap img = BarcodeHelper.CreateCardCode(join ?? Builtin.DefaultValueConstants.EventJoinExample, size, size, false);
            PrintImage(field, graphics, isPrinter, img, dpi);
        }
        private static void PrintBarCode(ChestCardLayer field, Graphics graphics, bool isPrinter,
            CLEventUserJoin join = null, double? dpi = null)
        {
            // The bar code bitmap is sized to the layer's size in graphics units, truncated to
            // int. On a printer in Display units, 50 mm becomes 196, from 196.85.
            int width = (int)CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Width, dpi);
            int height = (int)CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Height, dpi);
            Bitmap img = BarcodeHelper.Create39Code(join!=null?join.SignInCode:Builtin.DefaultValueConstants.DefaultSignInCode, width, height);
            PrintImage(field, graphics, isPrinter, img, dpi);
        }
        private static void PrintJoinImage(ChestCardLayer field, Graphics graphics, bool isPrinter,
            CLEventUserJoin join = null, double? dpi = null)
        {
            Image img;
            // Without a join, or when the photo fails to load, the layer stays blank, so previews
            // show no photo.
            if (join != null && join.TryLoadEventJoinPhoto(out img))
            {
                PrintImage(field, graphics, isPrinter, img, dpi);
            }
        }
        private static void PrintJoinSignImage(ChestCardLayer field, Graphics graphics, bool isPrinter,
            CLEventUserJoin join = null, double? dpi = null)
        {
            Image img;
            // The signature is fetched through the event's image visitor as a JoinImage, keyed by
            // the join's SignImagePath.
            if (join != null && EventImageVisitorFactory.GetEventImageVisitor(join.EventId).TryGetImage(EventImageType.JoinImage, join.SignImagePath, out img))
            {
                PrintImage(field, graphics, isPrinter, img, dpi);
            }
        }

        private static void PrintJoinInfo(ChestCardLayer field, Graphics graphics, bool isPrinter,
            CLEventUserJoin join = null,double? dpi = null)
        {
            // The event title layer shows field.Text in preview and the current event title with a
            // join. Custom text always uses field.Text. Other names use the join's formatted value
            // and fall back to field.Text only in preview, so with a join an empty value prints as
            // empty.
            string text = "";
            if (field.Name == CLEventUserJoinField.EventTitleField.FieldName)
            {
                text = join==null?field.Text:ApplicationFramework.CurrentEvent.Title;
            }
            else if (field.Name == CLEventUserJoinField.CustomTextField.FieldName)
            {
                text = field.Text;
            }
            else
            {
                if (join != null)
                {
                    object valObj = join.FormatOutputJoinValue(field.Name);
                    text = valObj != null ? valObj.ToString() : "";
                }
                if (string.IsNullOrEmpty(text) && join == null)
                {
                    text = field.Text;//如果当前值无效就使用示例的值
                }
            }
            // Masking applies only to join-value fields when a join is present and an authorizer
            // refuses the field; the text is then replaced by the HideInfoContent resource.
            if (field.Name != CLEventUserJoinField.EventTitleField.FieldName && field.Name != CLEventUserJoinField.CustomTextField.FieldName && join!=null && ApplicationFramework.EventFieldAuthorizer != null&& !ApplicationFramework.EventFieldAuthorizer.FieldCanShow(field.Name))
            {
                text = SR.GetResource(Builtin.HideInfoContent);
            }
            System.Drawing.FontConverter converter = new System.Drawing.FontConverter();
            //客户端打印时会更新当前皮肤，所以需要用默认皮肤

            Font fieldFont =(Font)converter.ConvertFromInvariantString(field.Font) ??ApplicationFramework.CurrentParameter.CurrentSkin.DefaultFont;

            Color foreColor = Color.FromArgb(field.ForeColorArgb);
            
            var textRender = new StringFormat();
            var align = (ContentAlignment)field.TextAlign;
            // Only MiddleCenter maps to Center and MiddleLeft to Near. Every other alignment,
            // including the top and bottom variants, draws Far. Vertical placement is always
            // centred.
            textRender.Alignment = align == ContentAlignment.MiddleCenter ? StringAlignment.Center : align == ContentAlignment.MiddleLeft ? StringAlignment.Near : StringAlignment.Far;
            textRender.LineAlignment = StringAlignment.Center;

            double drawLayerWidth = CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Width, dpi);
            double drawLayerHeight = CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Height, dpi);
            double drawLayerLeft = CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Left, dpi);
            double drawLayerTop = CovertMillimetersToGraphicsSize(graphics, isPrinter, field.Top, dpi);

            RectangleF layerRect = new RectangleF((float)drawLayerLeft, (float)drawLayerTop, (float)drawLayerWidth,
                (float) drawLayerHeight);

            // With auto size on, the font is shrunk until the text fits the layer width.
            Font usedFont = field.IsAutoFontSize ? GetZoomedFont(graphics, fieldFont, text, layerRect) : fieldFont; 
            // Positive angles go through DrawRotateString around the layer centre, with the box
            // truncated to ints. Otherwise the text is drawn into the float layer box.
            if (field.Rotate > 0)
            {
                UIHelper.DrawRotateString(graphics, text, field.Rotate, (int)drawLayerLeft, (int)drawLayerTop,
                    (int)drawLayerWidth, (int)drawLayerHeight, usedFont, foreColor, textRender,
                    RotateCenterPointType.LayerCenter);
            }
            else
            {
                graphics.DrawString(text, usedFont, new SolidBrush(foreColor), layerRect, textRender);
            }
        }
        /// <summary>
        /// 压缩字体适应内容宽度
        /// </summary>
        private static Font GetZoomedFont(Graphics g, Font font, string text, RectangleF rect)
        {
            // Steps the size down by one unit at a time, building a new Font each step, until the
            // measured width fits or the size reaches 1 or less. Only width is checked, not
            // height. For example, 12pt text measuring 130 in a 100-wide box tries 11, then 10,
            // and so on. A font that already fits is returned unchanged.
            Font ft = font;
            while (ft.Size > 1 && g.MeasureString(text, ft).Width > rect.Width)
            {
                ft = new Font(ft.FontFamily, ft.Size - 1, ft.Style, ft.Unit);
            }
            return ft;
        }

    }
}
