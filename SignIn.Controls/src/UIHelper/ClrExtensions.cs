/*
 * Clips a control to a rectangle with stepped, rounded-looking corners by building a 36-point
 * polygon from its current width and height and assigning it as the control's Region. The shape is
 * computed once per call, so a later resize keeps the old outline until the method runs again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SignIn.Controls.UIHelper
{
    public static class ClrExtensions
    {
        /// <summary>
        /// 创建圆角
        /// </summary>
        /// <param name="control"></param>
        public static void SetRoundRegion(this Control control)
        {
            // Points run clockwise from the left edge near the top, and each corner takes nine
            // points that step 5 pixels in from both edges.
            List<Point> points = new List<Point>();
            int w = control.Width;
            int h = control.Height;
            points.Add(new Point(0, 5));
            points.Add(new Point(1, 5));
            points.Add(new Point(1, 3));
            points.Add(new Point(2, 3));
            points.Add(new Point(2, 2));
            points.Add(new Point(3, 2));
            points.Add(new Point(3, 1));
            points.Add(new Point(5, 1));
            points.Add(new Point(5, 0));

            // right up
            points.Add(new Point(w - 5, 0));
            // For a 100x40 control this corner runs (95,0), (95,1), (97,1), (97,2), (98,2),
            // (98,3), (99,3), (99,5), (100,5).
            points.Add(new Point(w - 5, 1));
            points.Add(new Point(w - 3, 1));
            points.Add(new Point(w - 3, 2));
            points.Add(new Point(w - 2, 2));
            points.Add(new Point(w - 2, 3));
            points.Add(new Point(w - 1, 3));
            points.Add(new Point(w - 1, 5));
            points.Add(new Point(w, 5));

            //right down
            points.Add(new Point(w, h - 5));
            points.Add(new Point(w - 1, h - 5));
            points.Add(new Point(w - 1, h - 3));
            points.Add(new Point(w - 2, h - 3));
            points.Add(new Point(w - 2, h - 2));
            points.Add(new Point(w - 3, h - 2));
            points.Add(new Point(w - 3, h - 1));
            points.Add(new Point(w - 5, h - 1));
            points.Add(new Point(w - 5, h));

            //left down
            points.Add(new Point(5, h));
            points.Add(new Point(5, h - 1));
            points.Add(new Point(3, h - 1));
            points.Add(new Point(3, h - 2));
            points.Add(new Point(2, h - 2));
            points.Add(new Point(2, h - 3));
            points.Add(new Point(1, h - 3));
            points.Add(new Point(1, h - 5));
            points.Add(new Point(0, h - 5));

            Point[] p = points.ToArray();
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(p);
            // Only the inside of the polygon stays visible, so the pixels cut off at the corners
            // are neither painted nor reached by the mouse.
            control.Region = new Region(path);
        }
    }
}
