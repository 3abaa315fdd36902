using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A free text placed by an angle (counterclockwise from the east) and a distance from the
    /// border of a circle; it follows the circle when the circle moves or changes its radius.
    /// </summary>
    public class CommentToCircle : CommentBase
    {
        private Point ptCenter;
        private int radius;
        private double posAngle;    // radians
        private double distance;    // from the border of the circle

        public CommentToCircle(Form form, Point center, int r, double angleDegree, double dist, string text, Font font,
            double textAngleDegree, Color color)
            : base(form, center, text, font, textAngleDegree * Math.PI / 180, color)
        {
            posAngle = angleDegree * Math.PI / 180;
            distance = dist;
            NewCircleParams(center, r);
        }

        public void NewCircleParams(Point center, int r)
        {
            ptCenter = center;
            radius = r;
            ptAnchor = Auxi_Geometry.PolarPoint(ptCenter, posAngle, radius + distance);
        }

        public override void Move(int dx, int dy)
        {
            base.Move(dx, dy);
            posAngle = Auxi_Geometry.AngleFrom(ptCenter, ptAnchor);
            distance = Math.Sqrt(Math.Pow(ptAnchor.X - ptCenter.X, 2) + Math.Pow(ptAnchor.Y - ptCenter.Y, 2)) - radius;
        }
    }
}
