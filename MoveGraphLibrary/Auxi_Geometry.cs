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

        // Angle (radians, counterclockwise on the screen) of the direction from ptFrom to pt.
        public static double AngleFrom(Point ptFrom, Point pt)
        {
            return Math.Atan2(ptFrom.Y - pt.Y, pt.X - ptFrom.X);
        }

        // The point at the angle (radians, counterclockwise) and the distance from the centre.
        public static Point PolarPoint(Point ptCenter, double angle, double distance)
        {
            return new Point(ptCenter.X + Convert.ToInt32(distance * Math.Cos(angle)),
                ptCenter.Y - Convert.ToInt32(distance * Math.Sin(angle)));
        }

        // The turn (radians, counterclockwise) of the mouse around the centre in its last move by
        // dx and dy to ptMouse.
        public static double TurnAngle(Point ptCenter, Point ptMouse, int dx, int dy)
        {
            return AngleFrom(ptCenter, ptMouse) - AngleFrom(ptCenter, new Point(ptMouse.X - dx, ptMouse.Y - dy));
        }

        // The rectangle around the text that Auxi_Drawing.DrawText draws with the same arguments.
        public static Rectangle TextRect(Control ctrl, string text, Font font, double angleDegree, Point pt, TextBasis basis)
        {
            SizeF size = MeasureString(ctrl, text, font);
            double x0 = -size.Width * ((int)basis % 3) / 2, y0 = -size.Height * ((int)basis / 3) / 2;
            double angle = angleDegree * Math.PI / 180, cos = Math.Cos(angle), sin = Math.Sin(angle);
            double xMin = double.MaxValue, yMin = double.MaxValue, xMax = double.MinValue, yMax = double.MinValue;
            for (int i = 0; i < 4; i++)
            {
                double x = x0 + (i % 2) * size.Width, y = y0 + (i / 2) * size.Height;
                double xTurned = x * cos + y * sin, yTurned = y * cos - x * sin;
                xMin = Math.Min(xMin, xTurned);
                yMin = Math.Min(yMin, yTurned);
                xMax = Math.Max(xMax, xTurned);
                yMax = Math.Max(yMax, yTurned);
            }
            return Rectangle.FromLTRB(pt.X + (int)Math.Floor(xMin), pt.Y + (int)Math.Floor(yMin),
                pt.X + (int)Math.Ceiling(xMax), pt.Y + (int)Math.Ceiling(yMax));
        }
    }
}
