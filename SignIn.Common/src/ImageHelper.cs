/*
 * Bitmap utilities for the WinForms client: capturing a form's client area from the screen,
 * scaling with PercentImage, loading files without keeping them open, cropping, base64 decoding
 * and JPEG encoding. CreateScreenShotImg copies screen pixels into a temporary bitmap, scales it
 * with PercentImage and disposes the temporary copy. SafeLoadImage wraps
 * LoadImageFromFileByReadOnly, turning missing paths and exceptions into a false return.
 * CreateScreenShotImg, PercentImage and Cut can return null instead of throwing, so callers must
 * check their results.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace SignIn.Common
{
    public static class ImageHelper
    {
        public static Image CreateScreenShotImg(Form form)
        {
            try
            {
                // A null or disposed form, or any failure during capture, yields null, because the
                // catch below swallows the exception.
                if (null != form && !form.IsDisposed)
                {
                    int iWidth = form.ClientRectangle.Width;
                    int iHeight = form.ClientRectangle.Height;
                    Bitmap bmpTemp = new Bitmap(iWidth, iHeight, PixelFormat.Format32bppArgb);
                    Graphics g = Graphics.FromImage(bmpTemp);

                    //属性逐渐增强
                    g.InterpolationMode = InterpolationMode.Default;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;

                    // CopyFromScreen reads whatever is on screen at the form's client origin, so
                    // windows covering the form appear in the capture.
                    g.CopyFromScreen(form.PointToScreen(Point.Empty), new Point(0, 0), new Size(iWidth, iHeight));
                    g.Dispose();
                    // Scaled to fit within 800 by 400 and never enlarged: a 1600 by 600 client
                    // area becomes 800 by 300.
                    Bitmap bmpResult = PercentImage(bmpTemp, 800, 400);
                    bmpTemp.Dispose();
                    return bmpResult;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public static Bitmap PercentImage(Image srcImage, float maxWidth,
                                          float maxHeight)
        {
            float wsrc = srcImage.Width;
            float hsrc = srcImage.Height;

            float wdest = maxWidth / wsrc;
            float hdest = maxHeight / hsrc;
            // Taking the smaller ratio keeps the aspect ratio within both limits, and capping it
            // at 1 stops small images from growing. For 1000 by 1000 into 800 by 400, percent is
            // 0.4 and the result is 400 by 400.
            float percent = wdest > hdest ? hdest : wdest;

            if (percent > 1)
            {
                percent = 1;
            }

            // Math.Round rounds halves to even, so 2.5 becomes 2. A size that rounds to 0 makes
            // the Bitmap constructor throw, and the catch returns null.
            int hh = int.Parse(Math.Round(hsrc * percent).ToString());
            int ww = int.Parse(Math.Round(wsrc * percent).ToString());

            // Bitmap 
            try
            {
                Bitmap bmpd = new Bitmap(ww, hh);
                Graphics g = Graphics.FromImage(bmpd);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                Rectangle destRect = new Rectangle(0, 0, ww, hh);
                Rectangle srcRect = new Rectangle(0, 0, srcImage.Width, srcImage.Height);
                g.DrawImage(srcImage, destRect, srcRect, GraphicsUnit.Pixel);
                g.Dispose();
                return bmpd;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads an image into memory and lets go of the file at once, so the file can be replaced or
        /// deleted while the image is in use.
        /// </summary>
        public static Image LoadImageFromFileByReadOnly(string path)
        {
            // A Bitmap built from FromStream needs its stream for as long as it lives. Copying
            // into a new Bitmap lets both the stream and the intermediate image be disposed before
            // returning.
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Like LoadImageFromFileByReadOnly, but a missing or unreadable file gives false and a null
        /// image instead of an exception.
        /// </summary>
        public static bool SafeLoadImage(string path, out Image image)
        {
            image = null;
            try
            {
                // A null, empty or nonexistent path returns false with image null and nothing
                // logged. Only read or decode failures reach Logger.Error.
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return false;
                }
                image = LoadImageFromFileByReadOnly(path);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// The part of the image inside the given rectangle, clipped to the image; null when nothing
        /// of it lies inside.
        /// </summary>
        public static Image Cut(Image source, int x, int y, int width, int height)
        {
            // Intersecting with the image bounds clips the request: for a 100 by 100 image, (90,
            // 90, 50, 50) becomes a 10 by 10 area at (90, 90). A rectangle lying fully outside
            // gives an empty intersection and null.
            var area = Rectangle.Intersect(new Rectangle(x, y, width, height), new Rectangle(0, 0, source.Width, source.Height));
            if (area.Width <= 0 || area.Height <= 0)
            {
                return null;
            }
            var result = new Bitmap(area.Width, area.Height);
            using (var g = Graphics.FromImage(result))
            {
                g.DrawImage(source, new Rectangle(0, 0, area.Width, area.Height), area, GraphicsUnit.Pixel);
            }
            return result;
        }

        /// <summary>The image encoded as JPEG.</summary>
        /// <summary>
        /// The image held in a base64 string (no data: prefix).
        /// </summary>
        public static Image Base64StringToImage(this string base64)
        {
            // The MemoryStream is left open because the returned Image reads from it. Invalid
            // base64 throws FormatException from Convert.FromBase64String.
            return Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(base64)));
        }

        public static byte[] BitMapToBytes(Image image)
        {
            using (var stream = new MemoryStream())
            {
                // Always JPEG with the encoder's defaults, so any alpha channel is dropped.
                image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
