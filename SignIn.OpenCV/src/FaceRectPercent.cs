/*
 * Holds a face box as fractions of the image's width and height.
 */
namespace SignIn.OpenCV
{
    public class FaceRectPercent
    {
        public double XPer { get; set; }
        public double YPer { get; set; }
        public double WidthPer { get; set; }
        public double HeightPer { get; set; }
    }
}
