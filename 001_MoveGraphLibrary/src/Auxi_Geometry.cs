using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public static class Auxi_Geometry
    {
        public static SizeF MeasureString(Control ctrl, string text, Font font)
        {
            using (Graphics grfx = ctrl.CreateGraphics())
            {
                return grfx.MeasureString(text, font);
            }
        }

        public static SizeF MeasureString(Control ctrl, string text)
        {
            return MeasureString(ctrl, text, ctrl.Font);
        }

        public static SizeF[] MeasureStrings(Control ctrl, string[] texts)
        {
            SizeF[] sizes = new SizeF[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                sizes[i] = MeasureString(ctrl, texts[i]);
            }
            return sizes;
        }

        public static PointF Middle(PointF pt0, PointF pt1)
        {
            return new PointF((pt0.X + pt1.X) / 2, (pt0.Y + pt1.Y) / 2);
        }

        public static Point Middle(Point pt0, Point pt1)
        {
            return new Point((pt0.X + pt1.X) / 2, (pt0.Y + pt1.Y) / 2);
        }

        public static Point Middle(Rectangle rc)
        {
            return new Point(rc.Left + rc.Width / 2, rc.Top + rc.Height / 2);
        }

        public static double Distance(Point pt0, Point pt1)
        {
            double dx = pt1.X - pt0.X, dy = pt1.Y - pt0.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        // The point of the ellipse inscribed into rc at the angle counted counterclockwise from
        // the east, as on the screen; nUnits 1 takes the angle in degrees, any other in radians.
        public static Point EllipsePoint(Rectangle rc, double angle, int nUnits)
        {
            if (nUnits == 1)
            {
                angle = angle * Math.PI / 180;
            }
            return new Point(Convert.ToInt32(rc.Left + rc.Width / 2.0 * (1 + Math.Cos(angle))),
                Convert.ToInt32(rc.Top + rc.Height / 2.0 * (1 - Math.Sin(angle))));
        }
    }
}
