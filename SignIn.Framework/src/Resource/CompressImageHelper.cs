using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace SignIn.Framework.Resource
{
    /// <summary>
    /// 图片压缩（按最大宽度/高度等比缩小）。Used by SignIn.FaceIdentify's identify engines (frames) and SignIn.Presenters (join photos).
    /// </summary>
    public class CompressImageHelper
    {
        /// <summary>
        /// The bitmap scaled down to at most maxWidth wide, keeping its proportions; a narrower one is returned as is.
        /// </summary>
        public Bitmap GetCompressBitmap(Bitmap bitmap, int maxWidth)
        {
            if (bitmap == null || maxWidth <= 0 || bitmap.Width <= maxWidth)
            {
                return bitmap;
            }
            return new Bitmap(bitmap, maxWidth, System.Math.Max(1, bitmap.Height * maxWidth / bitmap.Width));
        }

        /// <summary>
        /// Writes sourceFile to destFile scaled down to at most maxHeight high, encoded as mimeType with the given quality
        /// (0-100); outputFile is the file written.
        /// </summary>
        public void GetCompressImage(string destFile, string sourceFile, int maxHeight, int quality, out string outputFile, string mimeType)
        {
            using (var source = new Bitmap(sourceFile))
            using (var image = source.Height > maxHeight ? new Bitmap(source, System.Math.Max(1, source.Width * maxHeight / source.Height), maxHeight) : new Bitmap(source))
            {
                var codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.MimeType == mimeType) ?? ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var parameters = new EncoderParameters(1);
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(destFile)));
                image.Save(destFile, codec, parameters);
            }
            outputFile = destFile;
        }
    }
}
