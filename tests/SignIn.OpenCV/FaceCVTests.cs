/*
 * Checks that FaceCV loads its cascade from the current directory, which is switched to the test's
 * base directory. An image with no face, its PNG bytes and null input all give empty results.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SignIn.OpenCV;
using Xunit;

namespace SignIn.Tests.OpenCV
{
    public class FaceCVTests
    {
        [Fact]
        public void DetectorLoadsItsCascadeFromTheWorkingDirectoryAndReadsAnImage()
        {
            var cwd = Environment.CurrentDirectory;
            // The current directory is process-wide, so it is restored in finally for the tests
            // that follow.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                using (var cv = new FaceCV())
                using (var bmp = new Bitmap(40, 30))
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    using (var png = Image.FromStream(ms))
                    {
                        Assert.Empty(cv.Detect(png));
                    }
                    Assert.Empty(cv.GetFaceRectPercent(ms.ToArray()));
                    Assert.Empty(cv.GetFaceRectPercent(null));
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
