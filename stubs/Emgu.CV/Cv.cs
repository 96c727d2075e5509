// Stand-in for Emgu.CV (the OpenCV wrapper, whose native library is not served): images are
// decoded with System.Drawing; as no detector reads pixels, the grey image keeps only its size;
// the cascade classifier loads its XML file but runs no detection, so it finds no faces.
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using Emgu.CV.CvEnum;

namespace Emgu.CV.CvEnum
{
    public enum ImreadModes
    {
        Color = 1,
    }

    public enum ColorConversion
    {
        Bgr2Gray = 6,
    }
}

namespace Emgu.CV
{
    public interface IInputArray
    {
    }

    public interface IOutputArray
    {
    }

    /// <summary>
    /// An image held as a Bitmap.
    /// </summary>
    public class Mat : IInputArray, IOutputArray, IDisposable
    {
        internal Bitmap Image { get; set; }

        public int Width { get { return Image == null ? 0 : Image.Width; } }

        public int Height { get { return Image == null ? 0 : Image.Height; } }

        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }
    }

    /// <summary>
    /// A grey image; only its size is kept.
    /// </summary>
    public class UMat : IInputArray, IOutputArray, IDisposable
    {
        internal Size Size { get; set; }

        public void Dispose()
        {
        }
    }

    public static class CvInvoke
    {
        public static bool UseOpenCL { get; set; }

        /// <summary>
        /// Bytes that are no image leave dst empty, as OpenCV does.
        /// </summary>
        public static void Imdecode(byte[] buf, ImreadModes loadType, Mat dst)
        {
            try
            {
                using (var ms = new MemoryStream(buf))
                using (var img = System.Drawing.Image.FromStream(ms))
                {
                    dst.Image = new Bitmap(img);
                }
            }
            catch (ArgumentException)
            {
                dst.Image = null;
            }
        }

        public static void CvtColor(IInputArray src, IOutputArray dst, ColorConversion code, int dstCn = 0)
        {
            var image = ((Mat)src).Image;
            var grey = (UMat)dst;
            if (image == null)
            {
                throw new ArgumentException("The source image is empty.", nameof(src));
            }
            grey.Size = image.Size;
        }
    }

    public class CascadeClassifier : IDisposable
    {
        /// <summary>
        /// The file must exist and be an OpenCV XML storage document.
        /// </summary>
        public CascadeClassifier(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new ArgumentException("Unable to create classifier from " + fileName);
            }
            var doc = new XmlDocument();
            doc.Load(fileName);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "opencv_storage")
            {
                throw new ArgumentException("Not a cascade file: " + fileName);
            }
        }

        /// <summary>
        /// No detector runs here: no rectangles are found.
        /// </summary>
        public Rectangle[] DetectMultiScale(IInputArray image, double scaleFactor = 1.1, int minNeighbors = 3, Size minSize = default(Size), Size maxSize = default(Size))
        {
            if (((UMat)image).Size.IsEmpty)
            {
                throw new ArgumentException("The image is empty.", nameof(image));
            }
            return new Rectangle[0];
        }

        public void Dispose()
        {
        }
    }
}
