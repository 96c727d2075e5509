/*
 * Finds faces in images with an OpenCV Haar cascade that is loaded once per instance and shared by
 * every call. Each entry point decodes its input as a colour image, converts it to grayscale and
 * runs the same multi-scale detection. GetFaceRectPercent reports each face as fractions of the
 * image size, while both Detect overloads return pixel rectangles. Dispose releases the shared
 * classifier, so no detection method should run after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Emgu.CV;
using Emgu.CV.CvEnum;

namespace SignIn.OpenCV
{
    public class FaceCV : IDisposable
    {
        private readonly CascadeClassifier _faceDetector;

        public FaceCV()
        {
            // The cascade file is given by relative path, so it is resolved against the process's
            // current working directory.
            _faceDetector = new CascadeClassifier("haarcascade_frontalface_default.xml");
            // UseOpenCL is a process-wide OpenCV switch, so this turns OpenCL off for the UMat
            // work below and for any other CvInvoke use in the process.
            CvInvoke.UseOpenCL = false;
        }

        public List<FaceRectPercent> GetFaceRectPercent(byte[] imgBytes)
        {
            // An empty list, never null, is returned for null input or when no face is found.
            List<FaceRectPercent> facePercents = new List<FaceRectPercent>();
            if (imgBytes != null)
            {
                using (Mat matImageToProcess = new Mat())
                {
                    CvInvoke.Imdecode(imgBytes, Emgu.CV.CvEnum.ImreadModes.Color, matImageToProcess);
                    using (UMat gray = new UMat())
                    {
                        CvInvoke.CvtColor(matImageToProcess, gray, ColorConversion.Bgr2Gray);
                        // Scale factor 1.1 shrinks the search window by 10% per pass, 10 required
                        // neighbours drops candidates not confirmed by many overlapping hits, and
                        // faces smaller than 20×20 pixels are ignored.
                        Rectangle[] faces = _faceDetector.DetectMultiScale(
                            gray,
                            1.1,
                            10,
                            new Size(20, 20));
                        if (faces != null)
                        {
                            if (faces.Length > 0)
                            {
                                foreach (Rectangle face in faces)
                                {
                                    FaceRectPercent facePercent = new FaceRectPercent();
                                    // The double casts avoid integer division: a face at X=160
                                    // with width 80 in a 640-pixel-wide image gives XPer 0.25 and
                                    // WidthPer 0.125 instead of 0.
                                    facePercent.XPer = (double)face.X / matImageToProcess.Width;
                                    facePercent.YPer = (double)face.Y / matImageToProcess.Height;
                                    facePercent.WidthPer = (double)face.Width / matImageToProcess.Width;
                                    facePercent.HeightPer = (double)face.Height / matImageToProcess.Height;
                                    facePercents.Add(facePercent);
                                }
                            }
                        }
                    }
                }
            }

            return facePercents;
        }

        /// <summary>
        /// The image is re-encoded in its own format, or as PNG when that format has no encoder,
        /// so it can go through the same decode path as raw bytes.
        /// </summary>
        public List<Rectangle> Detect(Image img)
        {
            List<Rectangle> faces = new List<Rectangle>();
            if (img != null)
            {
                using (var stream = new MemoryStream())
                {
                    // Formats with no encoder, such as in-memory bitmaps, are saved as PNG instead.
                    ImageFormat format = Array.Exists(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == img.RawFormat.Guid)
                        ? img.RawFormat
                        : ImageFormat.Png;
                    img.Save(stream, format);
                    var buffer = new byte[stream.Length];
                    // Saving leaves the stream position at its end, so it must be rewound before
                    // Read can copy the whole encoded image into the buffer.
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Read(buffer, 0, buffer.Length);

                    using (Mat matImageToProcess = new Mat())
                    {
                        CvInvoke.Imdecode(buffer, Emgu.CV.CvEnum.ImreadModes.Color, matImageToProcess);
                        using (UMat gray = new UMat())
                        {
                            CvInvoke.CvtColor(matImageToProcess, gray, ColorConversion.Bgr2Gray);
                            // Size.Empty as the maximum size leaves large faces unbounded, the
                            // same as the other calls that leave that argument out.
                            Rectangle[] facesDetected = _faceDetector.DetectMultiScale(
                                gray,
                                1.1,
                                10,
                                new Size(20, 20),
                                Size.Empty);
                            faces.AddRange(facesDetected);
                        }
                    }
                }
            }

            return faces;
        }

        public List<Rectangle> Detect(byte[] buffer)
        {
            List<Rectangle> faces = new List<Rectangle>();
            if (buffer != null)
            {
                // An empty array returns an empty list without trying to decode anything.
                if (buffer.Length > 0)
                {

                    using (Mat matImageToProcess = new Mat())
                    {
                        CvInvoke.Imdecode(buffer, Emgu.CV.CvEnum.ImreadModes.Color, matImageToProcess);
                        using (UMat gray = new UMat())
                        {
                            CvInvoke.CvtColor(matImageToProcess, gray, ColorConversion.Bgr2Gray);
                            Rectangle[] facesDetected = _faceDetector.DetectMultiScale(
                                gray,
                                1.1,
                                10,
                                new Size(20, 20));
                            // Rectangles are in pixels, relative to the decoded image's top-left
                            // corner.
                            faces.AddRange(facesDetected);
                        }
                    }
                }
            }

            return faces;
        }

        public void Dispose()
        {
            _faceDetector.Dispose();
        }
    }
}
