using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A text tied to a rectangle: it follows the rectangle when the rectangle moves or changes
    /// its size, and keeps the place to which the mouse has dragged it.
    /// </summary>
    public class CommentToRect : CommentBase
    {
        private Rectangle rcRelated;
        // The place on each axis: beyond the rectangle, the distance from its nearer side; inside
        // it, the part of its size.
        private double relX, relY;
        private int sideX, sideY;

        public CommentToRect(Form form, Rectangle rc, Point ptAnchor, string text, Font font, double angleDegree, Color color)
            : base(form, ptAnchor, text, font, angleDegree * Math.PI / 180, color)
        {
            rcRelated = rc;
            RelativePlace();
        }

        public void NewRectParams(Rectangle rc)
        {
            rcRelated = rc;
            ptAnchor = new Point(Absolute(relX, sideX, rc.Left, rc.Right), Absolute(relY, sideY, rc.Top, rc.Bottom));
        }

        public override void Move(int dx, int dy)
        {
            base.Move(dx, dy);
            RelativePlace();
        }

        private void RelativePlace()
        {
            relX = Relative(ptAnchor.X, rcRelated.Left, rcRelated.Right, out sideX);
            relY = Relative(ptAnchor.Y, rcRelated.Top, rcRelated.Bottom, out sideY);
        }

        private static double Relative(int v, int low, int high, out int side)
        {
            side = (v < low) ? 0 : ((v > high) ? 2 : 1);
            switch (side)
            {
                case 0: return v - low;
                case 2: return v - high;
                default: return (high > low) ? (double)(v - low) / (high - low) : 0.0;
            }
        }

        private static int Absolute(double rel, int side, int low, int high)
        {
            switch (side)
            {
                case 0: return low + Convert.ToInt32(rel);
                case 2: return high + Convert.ToInt32(rel);
                default: return low + Convert.ToInt32(rel * (high - low));
            }
        }
    }
}
