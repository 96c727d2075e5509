using System;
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

                    g.CopyFromScreen(form.Location, new Point(0, 0), new Size(iWidth, iHeight));
                    g.Dispose();
                    return PercentImage(bmpTemp, 800, 400);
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
            float percent = wdest > hdest ? hdest : wdest;

            if (percent > 1)
            {
                percent = 1;
            }

            int hh = int.Parse(Math.Round(hsrc * percent).ToString());
            int ww = int.Parse(Math.Round(wsrc * percent).ToString());

            // Bitmap 
            try
            {
                Bitmap bmpd = new Bitmap(ww, hh);
                Graphics g = Graphics.FromImage(bmpd);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                Rectangle a = new Rectangle(0, 0, ww, hh);
                Rectangle b = new Rectangle(0, 0, srcImage.Width, srcImage.Height);
                g.DrawImage(srcImage, a, b, GraphicsUnit.Pixel);
                g.Dispose();
                return bmpd;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
