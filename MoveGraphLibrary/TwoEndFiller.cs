using System;
using System.Drawing;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    /// <summary>
    /// A strip in three parts: an empty start part, a filled part, and the empty rest. The mouse
    /// drags either end of the filled part or the filled part as a whole along the strip.
    /// </summary>
    public class TwoEndFiller : GraphicalObject
    {
        private Rectangle rc;
        private double leftEmpty;       // parts of the strip's width
        private double filledPart;
        private Color clrFilled = Color.Blue;
        private Color clrStrip = Color.Gray;

        public TwoEndFiller(Rectangle rect, double emptyStartPart, double coloredPart)
        {
            id = Auxi_Common.UniqueID;
            rc = rect;
            leftEmpty = emptyStartPart;
            filledPart = coloredPart;
        }

        public Rectangle Rectangle
        {
            get { return rc; }
            set { rc = value; }
        }

        public double LeftEmpty { get { return leftEmpty; } }

        public double FilledPart { get { return filledPart; } }

        private int FilledStart { get { return rc.Left + Convert.ToInt32(leftEmpty * rc.Width); } }

        private int FilledEnd { get { return rc.Left + Convert.ToInt32((leftEmpty + filledPart) * rc.Width); } }

        public void Draw(Graphics grfx)
        {
            using (Pen pen = new Pen(clrStrip))
            {
                grfx.DrawRectangle(pen, rc);
            }
            using (SolidBrush brush = new SolidBrush(clrFilled))
            {
                grfx.FillRectangle(brush, FilledStart, rc.Top, FilledEnd - FilledStart, rc.Height + 1);
            }
        }

        // Node 0 is the start of the filled part, node 1 its end, node 2 the filled part itself;
        // all of them a bit higher than the strip.
        public override void DefineCover()
        {
            int x0 = FilledStart, x1 = FilledEnd;
            int top = rc.Top - 5, height = rc.Height + 10;
            cover = new Cover(new CoverNode[] {
                new CoverNode(0, new Rectangle(x0 - 3, top, 6, height), MovementFreedom.WE, Cursors.SizeWE),
                new CoverNode(1, new Rectangle(x1 - 3, top, 6, height), MovementFreedom.WE, Cursors.SizeWE),
                new CoverNode(2, new Rectangle(x0, top, x1 - x0, height), MovementFreedom.WE, Cursors.Hand) });
        }

        public override void Move(int dx, int dy)
        {
            rc.Offset(dx, dy);
        }

        // The other end stays where it is while one end is moved; the whole filled part keeps its
        // length.
        public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
        {
            if (mb != MouseButtons.Left || rc.Width <= 0)
            {
                return false;
            }
            double delta = (double)dx / rc.Width;
            double end = leftEmpty + filledPart;
            switch (i)
            {
                case 0:
                    leftEmpty = Math.Min(Math.Max(0.0, leftEmpty + delta), end);
                    filledPart = end - leftEmpty;
                    break;
                case 1:
                    filledPart = Math.Min(Math.Max(leftEmpty, end + delta), 1.0) - leftEmpty;
                    break;
                default:
                    leftEmpty = Math.Min(Math.Max(0.0, leftEmpty + delta), 1.0 - filledPart);
                    break;
            }
            return true;
        }
    }
}
