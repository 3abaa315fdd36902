using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A sample text with a spot on each of its nine basis points. Node i of its cover is the spot
    /// of TextBasis i; the anchor spot is the point by which the text is placed and around which
    /// it turns. The left button moves the sample, the right button turns it.
    /// </summary>
    public class SpottedTextSample : GraphicalObject
    {
        private Form form;
        private Point ptAnchor;
        private TextBasis basis;
        private string text;
        private Font font;
        private double angle;   // radians, counterclockwise
        private Color color;
        private int radiusSpot = 3;

        public SpottedTextSample(Form frm, Point pt, TextBasis txtbasis, string txt, Font fnt, double angleDegree, Color clr)
        {
            id = Auxi_Common.UniqueID;
            form = frm;
            text = txt;
            font = fnt;
            color = clr;
            Relocate(pt, txtbasis, angleDegree);
        }

        public void Relocate(Point pt, TextBasis txtbasis, double angleDegree)
        {
            ptAnchor = pt;
            basis = txtbasis;
            angle = Auxi_Common.LimitedRadian(angleDegree * Math.PI / 180);
        }

        // A new basis keeps the text in its place: the anchor goes to that basis point.
        public TextBasis TextBasis
        {
            get { return basis; }
            set
            {
                ptAnchor = BasisPoint(value);
                basis = value;
            }
        }

        public Point AnchorPoint { get { return ptAnchor; } }

        public double Angle { get { return angle; } }

        public double Angle_Degree { get { return Auxi_Convert.RadianToDegree(angle); } }

        // The basis point of the turned text.
        private Point BasisPoint(TextBasis tb)
        {
            SizeF size = Auxi_Geometry.MeasureString(form, text, font);
            double dx = ((int)tb % 3 - (int)basis % 3) * size.Width / 2;
            double dy = ((int)tb / 3 - (int)basis / 3) * size.Height / 2;
            return new Point(ptAnchor.X + Convert.ToInt32(dx * Math.Cos(angle) + dy * Math.Sin(angle)),
                ptAnchor.Y + Convert.ToInt32(dy * Math.Cos(angle) - dx * Math.Sin(angle)));
        }

        public void Draw(Graphics grfx)
        {
            Auxi_Drawing.DrawText(grfx, text, font, Angle_Degree, color, ptAnchor, basis);
            for (int i = 0; i < 9; i++)
            {
                Point pt = BasisPoint((TextBasis)i);
                if ((TextBasis)i == basis)
                {
                    Auxi_Drawing.FillEllipse(grfx, pt, radiusSpot, Color.Red);
                }
                else
                {
                    grfx.DrawEllipse(Pens.Blue, pt.X - radiusSpot, pt.Y - radiusSpot, 2 * radiusSpot, 2 * radiusSpot);
                }
            }
        }

        // The nine spots, then the rectangle around the turned text.
        public override void DefineCover()
        {
            CoverNode[] nodes = new CoverNode[10];
            int xMin = int.MaxValue, yMin = int.MaxValue, xMax = int.MinValue, yMax = int.MinValue;
            for (int i = 0; i < 9; i++)
            {
                Point pt = BasisPoint((TextBasis)i);
                nodes[i] = new CoverNode(i, pt, radiusSpot + 1, Cursors.Hand);
                xMin = Math.Min(xMin, pt.X);
                yMin = Math.Min(yMin, pt.Y);
                xMax = Math.Max(xMax, pt.X);
                yMax = Math.Max(yMax, pt.Y);
            }
            nodes[9] = new CoverNode(9, RectangleF.FromLTRB(xMin, yMin, xMax, yMax), Cursors.SizeAll);
            cover = new Cover(nodes);
        }

        public override void Move(int dx, int dy)
        {
            ptAnchor += new Size(dx, dy);
        }

        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            if (mb == MouseButtons.Left)
            {
                Move(dx, dy);
                return true;
            }
            if (mb == MouseButtons.Right)
            {
                angle = Auxi_Common.LimitedRadian(angle + Auxi_Geometry.TurnAngle(ptAnchor, ptM, dx, dy));
                return true;
            }
            return false;
        }
    }
}
